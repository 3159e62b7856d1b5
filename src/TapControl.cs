/*
 * Waits for a tap while the bowler places the ball cursor. On a single tap, it stores
 * BallIndicatorScript's length type and moves InGamecontroller to SET_BOWLING_SPEED. Touches are
 * handled only in SET_BALL_CURSOR with an enabled main camera and the game not paused.
 * HandleTouchEvent latches a finger whose touch qualifies and routes that finger's phases. Began
 * opens a 0.3 second window through a coroutine, and an Ended touch inside it counts as a tap.
 */
using UnityEngine;
using System.Collections;

public class TapControl : MonoBehaviour
{
	public Transform cam;
	private RaycastHit hit;
	private int curFinger;
	public bool touchPad;
	public Rect touchZone;
	public int tapCount;
	/// <summary>
	/// Rectangles in gui's reference units, scaled to the screen by gui.ScaleRect; a touch is
	/// dropped only when it lies inside both of them.
	/// </summary>
	private Rect rect = new Rect (16.35608f, 9.909038f, 11.85751f, 5.259853f);
	private Rect rectOne = new Rect (-18.06813f, 17.96484f, 7.417442f, 5.259853f);
	
	private static TapControl _instance;
	public static TapControl SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(TapControl)) as TapControl;
			}
			return _instance;
		}
	}

	private int PedalFingerId;
	
	private void Awake ()
	{
		cam = Camera.main.transform;
		// In touchPad mode the whole screen qualifies.
		touchZone = new Rect (0, 0, Screen.width, Screen.height);
	}

	private void Start ()
	{			
	
	}

	/// <summary>
	/// -1 means no finger is latched.
	/// </summary>
	private int lastFingerId = -1;

	void ResetJoystick ()
	{
		lastFingerId = -1;
	}

	bool IsFingerDown ()
	{
		return (lastFingerId != -1);
	}

	public void LatchedFinger (int fingerId)
	{
		if (lastFingerId == fingerId)
			ResetJoystick ();
	}

	private static float tapTimeDelta = 0.2f;

	public bool checkTap;

	public void Update ()
	{
		if (Camera.main != null && Camera.main.enabled && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR &&
			GameStates.currentState != GAME_STATE.PAUSE_MENU) {
			HandleTouchEvent ();
		}
	}

	public void HandleTouchEvent ()
	{	
		int count = Input.touchCount;
		
		if (count == 0) {
			// With no touches the latch is cleared, so the next touch can take it.
			ResetJoystick ();
		} else {		
			for (int i = 0; i < count; i++) {
				Touch t = Input.GetTouch (i);		
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
				
				bool inDragZone = false;			
				if (touchPad) {
					if (touchZone.Contains (t.position)) {
						inDragZone = true;
					}
					// In touchPad mode, a ray hitting Ground or Ball_Cursor also qualifies the
					// touch.
					if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.tag == "Ground" || hit.collider.tag == "Ball_Cursor") {
							inDragZone = true;
							curFinger = t.fingerId;
							
						}
					}
					
				} else {
					bool checkGround = false;
					if (Physics.Raycast (ray, out hit)) {
						Rect aspectRect = gui.ScaleRect (rect);
						// GUI rectangles count y from the top and touches count it from the
						// bottom, so y is flipped before Contains.
						if (!aspectRect.Contains (new Vector2 (Input.GetTouch (i).position.x, Screen.height - Input.GetTouch (i).position.y))) {
							checkGround = true;
						}
					}

					if (!checkGround && Physics.Raycast (ray, out hit)) {
						Rect aspectRectOne = gui.ScaleRect (rectOne);
						if (!aspectRectOne.Contains (new Vector2 (Input.GetTouch (i).position.x, Screen.height - Input.GetTouch (i).position.y))) {
							checkGround = true;
						}
					}
					
					// hit holds the result of the last raycast that struck something.
					if (checkGround && hit.collider.tag == "Ground") {
						inDragZone = true;
						curFinger = t.fingerId;
					}
				}		
						
				if (inDragZone) {
					// A newer qualifying finger replaces the latched one.
					if (lastFingerId == -1 || lastFingerId != t.fingerId) {
						if (touchPad) {
							lastFingerId = t.fingerId;
						}
						lastFingerId = t.fingerId;						
					
					}
				}
				
				
				if (lastFingerId == t.fingerId) {
					switch (t.phase) {
					case TouchPhase.Began:
						OnTouchBegan ();
						break;
					case TouchPhase.Moved:
						OnTouchMoved (Input.GetTouch (i).deltaPosition.x, Input.GetTouch (i).deltaPosition.y);
						break;
					case TouchPhase.Stationary:
						OnTouchStationary ();
						break;
					case TouchPhase.Ended:						
						if(t.tapCount==1 && checkTap){
							// Clearing the flag first keeps the same window from firing a second
							// tap.
							checkTap = false;
							SigleTap ();
						}
						else if(t.tapCount >=2 && checkTap)
						{
							DoubleTap();
						}

						OnTouchReleased ();
						break;
					case TouchPhase.Canceled:
						OnTouchReleased ();
						break;
					}
				}
			}
		}
	}
	
	public void OnTouchBegan ()
	{
		// Each Began starts another coroutine; earlier ones keep running and clear checkTap when
		// their own wait ends.
		StartCoroutine(CheckForSingleTap(0.3f));
	}

	public void OnTouchStationary ()
	{
	}
	
	public void OnTouchMoved (float deltaX, float deltaY)
	{
	}

	public void OnTouchReleased ()
	{		
		ResetJoystick ();
	}
	
	IEnumerator CheckForSingleTap (float sec){

		checkTap = true;
		yield return new WaitForSeconds(sec);
		checkTap = false;
	}

	public void SigleTap ()
	{
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR) {
			BallIndicatorScript.SharedInstance.ballLenghtType = BallIndicatorScript.SharedInstance.GetBallLengthType ();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SET_BOWLING_SPEED);
		}
	}
	
	public void DoubleTap ()
	{	
	}
	
	public float ClampAngle (float angle, float min, float max)
	{ 
		// One 360 wrap only, e.g. -400 becomes -40, which is then clamped to min..max.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
