/*
 * Shows an unlock banner for achievements and records each unlock in PlayerPrefs, keyed by the
 * achievement's entry in GameManager's AchievementIcons. UnLock queues the id and starts the slide
 * coroutine when no banner is on screen. moveAchievementPlate takes the head of the queue, slides
 * plateX in and out, then chains itself for any ids still queued. AchievementsGUI must be called
 * from an OnGUI pass to draw the plate at plateX.
 */
using UnityEngine;
using System.Collections;

public class Achievement : MonoBehaviour {
	
	public bool showAchievement = false;
	
	private int currentAchievementId = 0;
	
	/// <summary>
	/// FIFO of ACHIEVEMENTS values waiting to be shown: UnLock appends and moveAchievementPlate
	/// removes index 0.
	/// </summary>
	private ArrayList achievementList = new ArrayList();
		
	private float plateX = -53;
	
	public int count = 0;
	
	private string lastUnlockMessage = "teststring";
	private static Achievement _instance = null;
	
	public static Achievement SharedInstance
	{
	get
	{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof (Achievement)) as Achievement;
			}
			return _instance;
	}
	}
	
	// Use this for initialization
	void Start () {
		string serialHitterId = "SERIAL's HITTER".Replace(" ",string.Empty).ToLower().Replace("'s",string.Empty).ToLower();
	}
   
  public void AchievementsGUI()
  {
	gui.DrawTexture(plateX, 150f, 539f, 61f, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
	gui.Label(plateX + 115f, 152f, 514f, 53f, " " + GameManager.SharedInstance.AchievementIcons[currentAchievementId], 16, Color.green);
	gui.BeginGroup(plateX + 28f, 150f, 56f, 47f, "");
	// The icon strip is shifted left 56 px per id inside a 56-px-wide group, so only one icon
	// shows; id 3 draws the strip at -168.
	gui.DrawTexture(-(currentAchievementId * 56), 0f, 1456f, 47f, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
	gui.EndGroup();
  }
  
  public void UnLock(ACHIEVEMENTS achievementId)
  {
	PlayerPrefs.SetInt(GameManager.SharedInstance.AchievementIcons[(int)achievementId],1);
	achievementList.Add(achievementId);
	string achievementIdString = GameManager.SharedInstance.AchievementIds[(int)achievementId];
	lastUnlockMessage = "inside post achievement id"+achievementIdString+"count:"+count;
	// While a banner is showing, the id only waits in the list and the running coroutine picks it
	// up when it finishes.
	if(!showAchievement)
	{
	StartCoroutine(moveAchievementPlate());
	}
  }
  
  public bool isUnLock(ACHIEVEMENTS achievementId)
  {
    return PlayerPrefs.GetInt(GameManager.SharedInstance.AchievementIcons[(int)achievementId] )==1?true:false;
  }

  IEnumerator moveAchievementPlate()
  {
	showAchievement = true;
	count++;
	currentAchievementId = (int)achievementList[0];
	achievementList.RemoveAt(0);
	plateX = -53;
	
	while(plateX <= 0)
	{
	yield return new WaitForSeconds(0);
	// At 150 units per second, the slide from -53 to 0 takes about 0.35 s, and the slide back
	// takes the same.
	plateX+= Time.deltaTime *150;
	}
	yield return new WaitForSeconds(1.4f);
	
	while(plateX >= -53)
	{
	yield return new WaitForSeconds(0);
	plateX-= Time.deltaTime *150;
	}

	showAchievement =false;
	yield return new WaitForSeconds(0.5f);
	
	// An UnLock during the 0.5 s wait can start a coroutine itself, and the showAchievement check
	// keeps two from running at once.
	if(achievementList.Count>0 && !showAchievement)
	{
		StartCoroutine(moveAchievementPlate());
	}

  }
}
