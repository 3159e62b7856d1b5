/*
 * Sends each EFFECTS request to the matching display. NONE clears the overlay, stops crowd sounds
 * and cancels pending delayed effects. DUCK_ANIMATION puts duckAnimation into the _currentEffect
 * delegate. Every other value goes to EffectHandler.StartEffect. The duck is drawn only while some
 * GUI code keeps calling EffectsGUI, and that delegate also ends the duck and can move the game to
 * the batsman select screen.
 */
using UnityEngine;
using System.Collections;

public class Effects : MonoBehaviour 
{
	/// <summary>
	/// Holds the per-GUI-call drawing routine; DisplayEffect sets it only in the DUCK_ANIMATION
	/// case.
	/// </summary>
	private delegate void CurrentState();
	private CurrentState _currentEffect;

	public EFFECTS currentEffect;
	
	public bool showEffect;
    private bool showPendingEffect;

	private int rowCount = 3;
	private int colCount = 3;
	private int totalcell ;
	private int framePerSeconds = 65;//per sec
    private float width;
    private float height;
    public Vector2 size = new Vector2();
    private Vector2 offset= new Vector2();
    private int index;
   
	private float waitTime;
    private float duck_X;
    public int Xpos;
    public int Ypos;

	private static Effects _instance = null;
	void Start()
    { }
    
    public static Effects SharedInstance
	{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Effects)) as Effects;
			}
			
			return _instance;
		}
	}
	
	public void EffectsGUI()
	{
        if (_currentEffect != null)
        {
            _currentEffect();
        }
    }

    /// <summary>
    /// The delay can be cancelled: DisplayEffect(NONE) clears showPendingEffect and stops all
    /// coroutines, so the effect is not shown if NONE comes before sec passes.
    /// </summary>
    public void DisplayEffectAfter(EFFECTS effect, float sec)
    {
        showPendingEffect = true;
        StartCoroutine(EffectWait(effect, sec));
    }

    IEnumerator EffectWait(EFFECTS effect, float sec)
    {
        yield return new WaitForSeconds(sec);
        if (showPendingEffect)
            DisplayEffect(effect);

    }

	public void DisplayEffect(EFFECTS effect)
	{
		currentEffect = effect;
		showEffect = true;

		switch(currentEffect)
		{
		// Shuts down the overlay and the crowd sounds on three objects, then cancels any effect
		// still waiting in EffectWait.
		case EFFECTS.NONE:
			showEffect = false;
			EffectHandler.SharedInstance.resetEffectVariables();
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, 0.5f, InGamecontroller.SharedInstance.transform);
            MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, 0.5f, BowlerScript.SharedInstance.transform);
            MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, 0.5f, Umpire.SharedInstance.transform);
            showPendingEffect = false;
            StopAllCoroutines();
			break;
			
		case EFFECTS.DUCK_ANIMATION:
            _currentEffect = duckAnimation;
            // Sets up the 3 by 3 duck sheet. The cell size is measured in texture pixels, so a 900
            // by 675 texture gives 300 by 225 cells.
            totalcell = rowCount * colCount;
			width = Images.getTexture(IMAGE_TYPE.TEX_DUCK_SPRITE).width;
			height = Images.getTexture(IMAGE_TYPE.TEX_DUCK_SPRITE).height;
			size = new Vector2(width / colCount, height / rowCount);
            duck_X = 0;
            waitTime = 0;
			break;
			
		default:
			showEffect = false;
			EffectHandler.SharedInstance.StartEffect(currentEffect);
			break;
		}
	}
	
    /// <summary>
    /// Steps once per EffectsGUI call, not per second. waitTime rises by 0.01 each call, so after
    /// 20 calls it is 0.2; 0.2 times 65 gives 13, and 13 mod 9 gives frame 4. Frame 4 is column 1,
    /// row 1, with offset (-size.x, -size.y). The second modulo makes no change because totalcell
    /// is also 9.
    /// </summary>
    private void duckAnimation()
    {
        duck_X += 5f;			
        waitTime += 0.01f; 
        index = (int)(waitTime * framePerSeconds) % (rowCount * colCount);
        index = index % totalcell;
        offset.x = (index % colCount) * -size.x;
        offset.y = (index / colCount) * -size.y;
        // The group clips drawing to one cell at (320, 240). The sheet is drawn at 900 by 675 and
        // shifted by the negative offset so the chosen cell falls inside the clip. This lines up
        // when the texture is that size.
        gui.BeginGroup(320f, 240f, size.x, size.y);
        gui.DrawTexture(offset.x, offset.y, 900f, 675f, IMAGE_TYPE.TEX_DUCK_SPRITE);
        gui.EndGroup();
		
        // duck_X is only compared with the screen width, so it counts calls: a 1280-pixel-wide
        // screen ends the duck after 256 calls. The game status is checked only when an over has
        // changed or the over or wicket limit is reached.
        if (duck_X >= Screen.width && InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
            if (GameManager.SharedInstance.OverChange || InGamecontroller.SharedInstance.NoOfOversDone >= InGamecontroller.SharedInstance.TotalOversToPlay
                || InGamecontroller.SharedInstance.WicketCount >= InGamecontroller.SharedInstance.TotalWicketsforPlay)
            {
                if (InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns)
                {
                    InGamecontroller.SharedInstance.MatchEnd = false;
                }
                InGamecontroller.SharedInstance.CheckGameStatus();
            }
            DisplayEffect(EFFECTS.NONE);
        }
        else if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_EXIT_GROUND)
        {
            DisplayEffect(EFFECTS.NONE);
        }
    }
}
