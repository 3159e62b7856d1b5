/*
 * Draws a cricket information banner on the HUD and animates its slide value. DisplayBanner picks
 * a drawing routine for the requested banner kind and resets the animation. BannersGUI runs on
 * each GUI pass: it draws the board texture, calls the chosen routine inside a GUI group, and then
 * advances playerPlateOffset. That value climbs, holds for a while, falls, and then sets the
 * banner back to NONE.
 */
using UnityEngine;

public class Banners : MonoBehaviour
{
	public BANNERS currentBanner;
	
	public int  Xpos, Ypos, Zpos, Apos;
	public bool showBanner;
	public float playerPlateOffset;
	/// <summary>
	/// The offset rises by 3 while it is at most this value, so from 0 with 99 it peaks at 102
	/// before the hold starts.
	/// </summary>
	public float PlateMovement = 99;
	/// <summary>
	/// Holds the Time.time at which the hold began; the fall waits on time elapsed since this
	/// moment.
	/// </summary>
	public float StartTime;
	public bool  reverse;
	/// <summary>
	/// Stays null until the first DisplayBanner call with a kind other than NONE, and is not
	/// cleared when the banner returns to NONE.
	/// </summary>
	private CurrentState _currentBanner;
	
	private static Banners _instance = null;
	public static Banners SharedInstance {
        get {
            // Searches the scene once and caches the result. It returns null if the scene has no
            // Banners.
            if (_instance == null) {
		            _instance = FindObjectOfType(typeof(Banners)) as Banners;
            }
            return _instance;
        }
    }
		
	private delegate void CurrentState();
	
	public void BannersGUI ()
	{
		// Both checks are needed because the delegate stays set after hiding; only the NONE kind
		// stops drawing.
		if (_currentBanner != null && (UnityEngine.BANNERS.NONE != currentBanner)) {
			gui.BeginGroup(0, 585, 458, 57, string.Empty);
			gui.DrawTexture (0,0,458,57, IMAGE_TYPE.TEX_HUD_PLAYER_DETAILS_BOARD_LEFT);
			_currentBanner ();
			gui.EndGroup ();
			// This runs after drawing, so a hide triggered here takes effect on the next GUI pass.
			updateBanner ();
		}
	}
	
	public void DisplayBanner (UnityEngine.BANNERS banner)
	{
		currentBanner = banner;
		showBanner = true;
		playerPlateOffset = 0;
		// Kinds not listed in this switch keep whatever delegate was set before.
		switch (currentBanner) {
		case UnityEngine.BANNERS.NONE:
			showBanner = false;
			playerPlateOffset = 0;
			break;
		case UnityEngine.BANNERS.BANNER_OPENING_BATSMEN:
			_currentBanner = new CurrentState (openingBatsmendetails);
			break;
		case UnityEngine.BANNERS.BANNER_BATSMAN_DETAILS:
			_currentBanner = new CurrentState (batsmandetails);
			break;
		case UnityEngine.BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS:
			_currentBanner = new CurrentState (bowlerToBatsmanDetails);
			break;
		case UnityEngine.BANNERS.BANNER_BOWLER_DETAILS:
			_currentBanner = new CurrentState (bowlerDetails);
			break;
		case UnityEngine.BANNERS.BANNER_UMPIRE_DETAILS:
			_currentBanner = new CurrentState (umpireDetails);
			break;
		}
		if (UnityEngine.BANNERS.NONE != currentBanner) {
			showBanner = true;
			playerPlateOffset = 0;
		}
		
		// Clearing reverse means a call made during the hold or the fall restarts the rise from
		// zero.
		reverse = false;
	}
	
	private void updateBanner ()
	{
		if (playerPlateOffset <= PlateMovement && !reverse) {
			playerPlateOffset += 3;
		} else {
			if (!reverse) {
				reverse = true;
				StartTime = Time.time;
			}
		}
	
		// The hold lasts 5 seconds for opening batsmen and 1.4 seconds otherwise. During the fall
		// the offset steps from 102 down to 0 and then to -3; on the next call it hides.
		if (reverse && playerPlateOffset >= 0 && Time.time - StartTime >= (UnityEngine.BANNERS.BANNER_OPENING_BATSMEN == currentBanner ? 5.0f : 1.4f)) {
			playerPlateOffset -= 3;
		} else {
			if (reverse && playerPlateOffset <= 0) {
				DisplayBanner (UnityEngine.BANNERS.NONE);
			}
		}
	}
	
	private void openingBatsmendetails ()
	{
		gui.Label (315, -4, 695, 104, BatsmanScript.SharedInstance.BatsmanObject.Name, 16, Color.white);
		gui.Label (285, 22, 695, 104, BatsmanScript.SharedInstance.RunnerObject.Name, 16, GameManager.SharedInstance.myChocklateColor);
	}
	
	private void batsmandetails ()
	{
		gui.Label (22, -4, 695, 104, BatsmanScript.SharedInstance.BatsmanObject.Name, 16, Color.white);
		gui.Label (210, -4, 695, 104, BatsmanScript.SharedInstance.BatsmanObject.outStatus, 16, Color.white);
		gui.Label (110, -4, 695, 104, "   "+ BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns
											 + "(" + BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed + ")", 16, Color.white);
		gui.Label (50, 22, 695, 104, "4's : "+ BatsmanScript.SharedInstance.BatsmanObject.Fours + "               "
											+ "6's : "+ BatsmanScript.SharedInstance.BatsmanObject.Sixes, 16, 
											GameManager.SharedInstance.myChocklateColor);
	}
	
	private void bowlerToBatsmanDetails ()
	{
		gui.Label (10, -5, 695, 104, BowlerScript.SharedInstance.BowlerObject.Name + " To "
						+ BatsmanScript.SharedInstance.BatsmanObject.Name, 16, Color.white);
	    // The overs figure is OverCount plus a tenth per good ball, so 4 overs and 3 balls gives
	    // 4.3.
	    gui.Label (10,22,695,104,"Overs : "+ ( BowlerScript.SharedInstance.BowlerObject.OverCount + 
						BowlerScript.SharedInstance.BowlerObject.goodBallsThrown * 0.1f) + 
						" \t Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns +
						"   Wicket : " + BowlerScript.SharedInstance.BowlerObject.Wickets  +
						"  Extras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 15, GameManager.SharedInstance.myChocklateColor);
	}
	
	private void bowlerDetails ()
	{
		gui.Label (60,-4,695,104,BowlerScript.SharedInstance.BowlerObject.Name, 16, Color.white);
		gui.Label (78,22,695,104,"Overs : "+ ( BowlerScript.SharedInstance.BowlerObject.OverCount + BowlerScript.SharedInstance.BowlerObject.goodBallsThrown * 0.1f )+
						" \t  Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns +
						" \t Wicket : " + BowlerScript.SharedInstance.BowlerObject.Wickets +
						" \t\tExtras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 16, GameManager.SharedInstance.myChocklateColor);
	}
	
	private void umpireDetails ()
	{
		// The umpire banner shows only fixed text.
		gui.Label (120,7,695,104,"UMPIRE", 16, Color.white);
		gui.Label (110,45,695,104,"Simoon Taaufal", 16, Color.white);
	}
}
