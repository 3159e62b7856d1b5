/*
 * Runs the three bowling setup steps: where the ball lands, how fast it is bowled and which way it
 * spins. Each step ends by telling InGamecontroller to move to the next state. When the player is
 * batting, each step picks random values and moves on by itself. Otherwise the values oscillate
 * over time and an invisible full-screen button fixes them. DisplayIndicator draws the speed meter
 * from indicatorCurrentValue and the spin arrow from ballSpinDirection. GetBowlingspeed and
 * getSpinDirection read back the chosen values.
 */
using UnityEngine;

public class BallIndicatorScript : MonoBehaviour {
	public float indicatorCurrentValue; //value (0-1) 
	public int bowlingMaxSpeed;
	public int bowlingMinSpeed;
	int bowlingSpeedConstant = 0;
	int ballSpinDirection = 0;
	
	
	/// <summary>
	/// Indexed by BALL_LENGTH_TYPES cast to int, so the array order must match the enum.
	/// </summary>
	public Transform[] BallLengthTypes;
	public Transform BallCursorTrans;
	public BALL_LENGTH_TYPES ballLenghtType;
	public Vector2 size;
	public Vector2 pos=new Vector2(0,159);
	public Transform swipeIndicator;
	
	public int indicatorLength = 1;
	public float indicatorSpeed = 0.5f;
	
	public bool isNoBall;
	
	public bool isSoundEnable = true;
	
	private static BallIndicatorScript _instance = null;
	
	public static BallIndicatorScript SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BallIndicatorScript)) as BallIndicatorScript;
			}
			return _instance;
		}
	}
	
	void Start ()
	{
		size = new Vector2(45,indicatorLength);
		// GetBowlingspeed scales this range by the indicator value and subtracts it from the
		// maximum.
		bowlingSpeedConstant = bowlingMaxSpeed - bowlingMinSpeed;
		BallCursorTrans =GameObject.FindGameObjectWithTag("Ball_Cursor").transform;	
	}
	
	 public int Xpos;
	 public int Ypos;
	 public int WD;
	 public int HT;
	
	
	public float maxValue;
	public void DisplayIndicator()
	{
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
		{
			indicatorCurrentValue = 0;
		}
		
		gui.BeginGroup(18,375,100,200);
		{
			gui.DrawTexture(0, 0, 100, 200, IMAGE_TYPE.TEX_BALL_INDICATOR_BG);
			// The clip group's top moves down by size.y*value while the texture moves up by the
			// same amount. The level image stays still and its upper part is hidden: with size.y
			// 100 and value 0.3, the top 30 px are clipped.
			gui.BeginGroup(2,-2 + size.y*indicatorCurrentValue, size.x,size.y);
			{
				gui.DrawTexture(0, -size.y*indicatorCurrentValue, size.x,size.y, IMAGE_TYPE.TEX_BALL_INDICATOR_LEVEL);
			}
			gui.EndGroup();
			gui.DrawTexture(19,26, 16,38, IMAGE_TYPE.TEX_BALL_INDICATOR_RED_LINE);
			
			gui.BeginGroup(24, 79, 75, 111);
			{
				if(InGamecontroller.SharedInstance.isPlayerBatting)
				{
				// The strip holds five 75-px frames. Batting maps spin -2..2 to frames 4..0, and
				// bowling maps it to frames 0..4, so the arrows are mirrored.
				gui.DrawTexture(-75 * Mathf.Abs(2-ballSpinDirection),0, 375, 111, IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);
				}
				else
				{
				gui.DrawTexture(-75*Mathf.Abs(-2-ballSpinDirection),0, 375, 111, IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);
				}
			}
			gui.EndGroup();
		}
		gui.EndGroup();
	}
	
	public BALL_LENGTH_TYPES GetBallLengthType ()
	{
		float currentShortestDis = float.PositiveInfinity;
		// Stays -1 if every entry is null, and that -1 is then cast to the enum.
		int ballLengthCategory = -1;
		for (int i=0; i < BallLengthTypes.Length; i++) {
			
			if(BallLengthTypes[i] != null)
			{
				float dis = Vector3.Distance(BallLengthTypes[i].transform.position, BallCursorTrans.position);
				if (dis < currentShortestDis) {
					currentShortestDis = dis;
					ballLengthCategory = i;
				}
			}
		}
		return (BALL_LENGTH_TYPES)ballLengthCategory;
	}
	
	
	public void setBallCursor ()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
		ballSpinDirection = 0;
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			Vector3 cursorPos;
			// The int overload of Random.Range excludes its maximum, so spin bowlers get types 0
			// or 1 and other bowlers get 0 to 3.
			ballLenghtType = (BALL_LENGTH_TYPES)Random.Range(0, (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)?2:4);
			
			// Good length scatters by ±1 on x and z, and other lengths scatter by ±2.
			if (ballLenghtType == BALL_LENGTH_TYPES.GOOD_LENGTH) {
				 cursorPos = new Vector3(BallLengthTypes [(int)ballLenghtType].position.x + Random.Range(-1f,1f), 0, 
					BallLengthTypes [(int)ballLenghtType].position.z + Random.Range(-1f,1f));
			} else {
					 cursorPos = new Vector3(BallLengthTypes [(int)ballLenghtType].position.x + Random.Range(-2f,2f), 0, 
					BallLengthTypes [(int)ballLenghtType].position.z + Random.Range(-2f,2f));
			}
			
			BallCursorTrans.position = cursorPos;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);

		} else { 
			
			BallCursor.SharedInstance.BallCursorUpdate();
			if (Application.isEditor)
			if(gui.Button(0, 433, 153, 205, "", GUIStyle.none))
			{
				ballLenghtType = GetBallLengthType(); 
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);	
			}
		}
	}
	
	public void setBowlingSpeed ()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
				SharedInstance.isSoundEnable = true;
				// A value of 0, which DisplayIndicator sets during SHOW_PITCH, marks a new
				// delivery, so a new target is drawn.
				if (indicatorCurrentValue == 0) {
					maxValue = Random.Range(0.4f,1);	
				}
				// Lerp clamps t to 1, and t grows with Time.time, so the value soon equals
				// maxValue and the state advances.
				indicatorCurrentValue = Mathf.Lerp(indicatorCurrentValue, maxValue,2 * indicatorSpeed * Time.time);
				if (indicatorCurrentValue >= maxValue) {
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
				}
		}
		else {
			isSoundEnable = false;
			// Moves between 0 and 1 and back every 2 seconds until the player taps.
			indicatorCurrentValue = Mathf.PingPong(Time.time, 1);
			if (gui.Button (0, 120, Constants.customWidth, 520, "", GUIStyle.none)) {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SET_SPIN_DIR);
			}
		}
		
		// Values under 0.16 are the fastest end of the meter and are flagged as a no-ball.
		isNoBall = (indicatorCurrentValue < 0.16f)?true:false;
	}


	public int GetBowlingspeed()
	{
		// With a max of 140, a min of 100 and a value of 0.25, this gives 140 - 40*0.25 = 130.
		return (int)(bowlingMaxSpeed - (bowlingSpeedConstant*indicatorCurrentValue));
	}
	
	public void SetSpinDirection()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, transform, 0.5f, true);
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			if (ballLenghtType == BALL_LENGTH_TYPES.GOOD_LENGTH) {
				ballSpinDirection = 2;
			}
			else {
				// The int overload gives -2 to 2 inclusive.
				ballSpinDirection = Random.Range (-2, 3);
			}
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.START_BOWLING);
		}
		else {
			// PingPong over 0..5 is truncated to whole steps and shifted by -2, so the direction
			// cycles through -2..2 every 5 seconds.
			ballSpinDirection = (int)Mathf.PingPong(Time.time*2, 5) - 2;
			if (gui.Button (0, 120, Constants.customWidth, 520, "", GUIStyle.none)) {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.START_BOWLING);
			}
		}
	
	}
	
	public int getSpinDirection()
	{
		return ballSpinDirection;
	}
}
