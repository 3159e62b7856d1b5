/*
 * Turns a single-finger swipe into a batsman shot state and aims the "Swipe_Direction_Indicator"
 * transform along it. GetSwipe is polled by the caller. It records the start point when the touch
 * begins. When the touch ends, it converts the swipe vector to an angle, rotates the indicator,
 * and maps the angle into shotAngleConstant-degree sectors that index BATSMAN_STATES. When the
 * player is not batting, getSwipeDirection instead picks a random yaw inside the current state's
 * sector and a pitch weighted by the saved difficulty. Shared state is read from the
 * InGamecontroller and BatsmanScript singletons.
 */
using UnityEngine;

public class SwipeControl
{
	protected Touch[] touch;
	protected Vector2 touchStartPos;
	protected Vector2 touchEndPos;	
	private Transform SwipeIndicator;
	private int shotAngleConstant;
	/// <summary>
	/// Length in screen pixels; a batting swipe this short is measured from the screen centre
	/// instead.
	/// </summary>
	private float swipeDeadZone = 12f;

	public SwipeControl ()
	{
		SetMultiTouchSupport (false);
		Initialize ();
	}

	public SwipeControl (bool multiTouchSupport)
	{
		SetMultiTouchSupport (multiTouchSupport);
		Initialize ();
	}

	private void Initialize ()
	{
		touchStartPos = Vector2.zero;
		touchEndPos = Vector2.zero;
		shotAngleConstant = 32;
		// Construction depends on a scene object with exactly this name; without it, reading
		// .transform throws.
		SwipeIndicator = GameObject.Find ("Swipe_Direction_Indicator").transform;
	}

	public void SetMultiTouchSupport (bool b)
	{
		Input.multiTouchEnabled = b;
	}

	public bool GetMultiTouchSupport ()
	{
		return Input.multiTouchEnabled;
	}

	public Touch[] GetTouches ()
	{
		return touch;
	}

	public BATSMAN_STATES GetSwipe ()
	{
		touch = Input.touches;
		
		// Only a lone touch is read; with two or more fingers the result is NONE.
		if (touch.Length == 1) {
			if (touch [0].phase == TouchPhase.Began) {
				StartSwipe (touch [0]);
			}			
			// Began and Ended are checked in the same call, so a swipe needs a Began frame first
			// to have its own start point.
			if (IsTouchEnded ()) {
				return GetSwipeType (touch [0]);
			}
		}

		return BATSMAN_STATES.NONE;
	}

	private void StartSwipe (Touch t)
	{
		touchStartPos = t.position;
		Debug.Log (touchStartPos);
	}

	private bool IsTouchEnded ()
	{
		if (touch [0].phase == TouchPhase.Ended || touch [0].phase == TouchPhase.Canceled) {
			return true;
		}
		
		return false;
	}

	private BATSMAN_STATES GetSwipeType (Touch t)
	{
		touchEndPos = t.position;
		
		Vector2 swipeDirection = touchEndPos - touchStartPos;
		float swipeLength = Vector2.Distance (touchStartPos, touchEndPos);
		if (InGamecontroller.SharedInstance.isPlayerBatting && swipeLength <= swipeDeadZone) {		
			// A short tap while batting becomes a direction from screen centre to the touch, and
			// no trail is drawn for it.
			touchStartPos = new Vector2(Screen.width/2,Screen.height/2);
			swipeDirection = touchEndPos - touchStartPos;
			Debug.Log(  touchEndPos + "tttttttttttttttttttt " + touchStartPos);
		}
		else {
			SwipeTrail.SharedInstance.setSwipeTrailEffect (touchStartPos, touchEndPos, true);
		}
	
		// Atan2 gives -180..180 degrees; ClampAngle moves negatives up by 360 into 0..360.
		float angle = Mathf.Atan2 (swipeDirection.y, swipeDirection.x);

		float degree = angle * Mathf.Rad2Deg;
		
		degree = ClampAngle (degree, 0, 360);

		Debug.Log ("aaaaaaaaaaaaaaaaaaa " + degree);

		// Example: a swipe straight up is 90 degrees, giving yaw 270 - 90 = 180.
		SwipeIndicator.rotation = Quaternion.Euler (0f, 270 - degree, 0f);
		if (InGamecontroller.SharedInstance.isLaftShot || InGamecontroller.SharedInstance.use_Power_SpringBat) {
			if (!InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
				setLaftAngle ();
			}
		}
		// Example for a right-hander: 90 becomes 270, and 270 / 32 = 8.4 truncates to state 8.
		degree = degree + 180;
		degree = ClampAngle (degree, 0, 360);
		
		if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN) {
			return (BATSMAN_STATES)(int)(degree / shotAngleConstant);
		} else {
			// Left-handers are mirrored. Example: 270 + 180 = 450 wraps to 90 and 90 / 32 = 2.8.
			// The state is then totalNumberOfShots - 2.8 - 1, floored at 0 and truncated.
			degree = ClampAngle (degree + 180, 0, 360);
			return (BATSMAN_STATES)(int)Mathf.Max (0, Constants.totalNumberOfShots - (degree / shotAngleConstant) - 1);
		}
		
		
		
	}

	public Vector3 getSwipeDirection ()
	{
		// When the player bowls, the computer's shot direction and pitch are randomised from the
		// batsman's current state.
		if (!InGamecontroller.SharedInstance.isPlayerBatting) {
			setSwipeDirection ();
			setLaftAngle ();
		}
		return SwipeIndicator.forward;
		
	}
	
	public void setSwipeDirection ()
	{
		// Example: state 2 gives a sector from 64 to 96 degrees.
		float sectorStart = ((int)BatsmanScript.SharedInstance.currentState) * shotAngleConstant;
		float sectorEnd = (sectorStart) + shotAngleConstant;
		float shotAngle = Random.Range (sectorStart, sectorEnd);
		
		if (shotAngle < 0) {
			shotAngle = shotAngle + 360;
		}
		
		if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN) {
			shotAngle = shotAngle + 270;
			SwipeIndicator.rotation = Quaternion.Euler (0f, shotAngle, 0f);
		} else {
			// Example: a shot angle of 80 gives a yaw of 70 - 80 = -10.
			SwipeIndicator.rotation = Quaternion.Euler (0f, 70 - shotAngle, 0f);
		}
	}

	public void setLaftAngle ()
	{
		float minPitch = 340;
		float maxPitch = 350;
		if (!InGamecontroller.SharedInstance.isPlayerBatting) {
			
			int difficulty = 40; 
			switch (PlayerPrefs.GetInt ("DifficultyIndex")) {
			case 0:
				difficulty = 40;	
				break;		
			case 1:
				difficulty = 60;
				break;
			case 2:
				difficulty = 80;
				break;
			}
			// Random.Range(0, 100) returns 0..99, so difficulty 40 picks the 340..350 band on 41
			// of 100 draws.
			if (Random.Range (0, 100) <= difficulty) {
				minPitch = 340;
				maxPitch = 350;		

			} else {
				minPitch = 350;
				// 370 is past a full turn and acts as 10 degrees in the Euler rotation.
				maxPitch = 370;			
			}
		
		}
		// Spring bat fixes the pitch at 338; vampire batsman then overrides any pitch with 355.
		float pitchAngle = (InGamecontroller.SharedInstance.use_Power_SpringBat) ? 338 : Random.Range (minPitch, maxPitch);
		

		if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
			pitchAngle = 355;
		}
		// Only the X angle changes and the current yaw is kept, so the yaw must be set before this
		// runs.
		SwipeIndicator.rotation = Quaternion.Euler (pitchAngle, SwipeIndicator.rotation.eulerAngles.y, 0);		
	}
	
	/// <summary>
	/// Only one 360 wrap is applied before clamping, e.g. -30 becomes 330 and 400 becomes 40.
	/// </summary>
	public float ClampAngle (float angle, float min, float max)
	{ 
		if (angle < 0)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
