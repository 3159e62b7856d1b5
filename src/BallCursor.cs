/*
 * Lets a touch or mouse drag move this object on the ground plane, keeping the grab offset so it
 * does not jump to the finger. Touch input goes BallCursorUpdate, then HandleTouchEvent, which
 * latches one finger id and passes only that finger's phases to OnTouchBegan, OnTouchMoved and
 * OnTouchReleased. The mouse callbacks call the same methods, but only while the player is not
 * batting and the game state is SET_BALL_CURSOR. checkTap is set on touch begin and cleared on any
 * move, so a release counts as a tap only for a touch that never moved.
 */
using UnityEngine;
using System.Collections;

public class BallCursor : MonoBehaviour {
	
	public Transform cam;
	
	Vector3 screenPoint;
	Vector3 offset;
	
	public Vector2 position = Vector2.zero;
	public Vector2 deadZone = Vector2.zero;
	Vector3 curPos;
	
	RaycastHit hit;
	
	private int curFinger = 0;
	
	/// <summary>
	/// A value of -1 means no finger is latched, and IsFingerDown tests exactly that.
	/// </summary>
	private int lastFingerId = -1;
	
	/// <summary>
	/// When touchPad is set, a touch inside the touchZone screen rect is enough. Otherwise a
	/// raycast from the touch must hit a collider tagged "Player".
	/// </summary>
	public bool touchPad = false;	
	public Rect touchZone;
	
	public int tapCount = 0;
	
	float tapTimeWindow = 0;  
	static float tapTimeDelta = 0.2f;

	private static BallCursor _instance;
	
	public static BallCursor SharedInstance
	{
		get
		{
				if(_instance == null)
				{
					_instance = FindObjectOfType(typeof (BallCursor)) as BallCursor;
				}
				return _instance;
		}
	}
		
	void Awake()
	{
		cam = Camera.main.transform;
	}
	
	// Use this for initialization
	void Start () {
	 if(rigidbody)
	 {
	    rigidbody.freezeRotation = true;
	 }
	}
	
	private int PedalFingerId;
	public bool checkTap = false;
	Vector3 cursorStartPos;
	
		void Disable()
{
	gameObject.active = false;
}
	
	void ResetJoystick()
	{
		// Release the finger control and set the joystick back home
		lastFingerId = -1;
		position = Vector2.zero;
	}
	
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	public float xLimit;
	public float yLimit;
	
	/// <summary>
	/// Called when another control claims this finger, so both do not follow it.
	/// </summary>
	public void LatchedFinger(int fingerId)
	{
		// If another joystick has latched this finger, then we must release it
		if (lastFingerId == fingerId)
			ResetJoystick();
	}
	
		public void BallCursorUpdate()
	{
	if(Camera.main != null && Camera.main.enabled)
		HandleTouchEvent();
	}
	
	public void HandleTouchEvent()
	{
		int touchCount = Input.touchCount;
		
		// Lifting every finger clears the latch, so the next hit touch becomes the driver.
		if ( touchCount == 0 )
		{
			ResetJoystick();
			return;
		}
		
		for(int i = 0; i < touchCount; i++)
		{	
			Touch evt = Input.GetTouch(i);
			
			Ray ray  = Camera.main.ScreenPointToRay( Input.GetTouch(i).position);
			bool hasHit = false;
			
			if (touchPad)
			{
					if(touchZone.Contains(evt.position ) )
						hasHit = true;				
			}
			else
			{
				if(Physics.Raycast(ray,out hit) )
				{
					if(hit.collider.tag == "Player"){
						hasHit = true;
						curFinger = evt.fingerId;					
					}
					else {
						hasHit = false;
					}
				}
			}
		
				
			if ( hasHit )
			{
				// A hit by a different finger takes over the latch from the current one.
				if ( lastFingerId == -1 || lastFingerId != evt.fingerId )
				{
					// Latch the finger if this is a new touch
					if (touchPad )
					{
						lastFingerId = evt.fingerId;
					}
					lastFingerId = evt.fingerId;
				}
			}
			
			if ( lastFingerId == evt.fingerId )
			{
				switch( evt.phase)
				{
					case TouchPhase.Began:
						OnTouchBegan(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y);
					break;
					
					case TouchPhase.Moved:
						OnTouchMoved(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y);
					break;
					
					case TouchPhase.Stationary:
						OnTouchStationary();
					break;
					
					case TouchPhase.Ended:
						
					// A tap fires only when the touch did not move, because moving clears checkTap.
					if(evt.tapCount <= 1 && checkTap)
					 {
					 	SigleTap();
					 }
					 else if(evt.tapCount <= 2 && checkTap)
					 {
					 	DoubleTap();
					 }
						
						OnTouchReleased();
					break;
					
					case TouchPhase.Canceled:
						OnTouchReleased();
					break;	
				}
			}
			
		}
	}
	
	
	public void OnTouchBegan(float screenX, float screenY)
	{
		checkTap = true;
		cursorStartPos = gameObject.transform.position;
		// Keeps the object's screen depth so that later screen points map back to the same
		// distance from the camera.
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position -  Camera.main.ScreenToWorldPoint(new Vector3(screenX,  screenY, screenPoint.z ));
	}
	
	public void OnTouchStationary()
	{
	}
 
	public void OnTouchMoved(float screenX, float screenY)
	{
		checkTap = false;
		Vector3 curScreenPoint = new Vector3(screenX,  screenY, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;		
		// Screen-space vertical drag becomes world z. For example, a start z of 5 and a
		// curPosition.y of 2 gives z 7, clamped to the range 3 to yLimit. x is clamped to ±xLimit
		// and y is fixed at 0.
		transform.position = new Vector3(Mathf.Clamp( curPosition.x,-xLimit,xLimit),0,Mathf.Clamp(cursorStartPos.z + curPosition.y,3,yLimit));
	}
	
	public void OnTouchReleased()
	{
		ResetJoystick();
	}
	
	public void SigleTap()
	{
	}
	
	public void DoubleTap()
	{
	}
	
	IEnumerator CheckForSingleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		SigleTap();
	}
	
	/// <summary>
	/// After the double-tap call, every coroutine on this component stops, including a pending
	/// CheckForSingleTap.
	/// </summary>
	IEnumerator CheckForDoubleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		DoubleTap();
		StopAllCoroutines() ;
	}
	
	/// <summary>
	/// Wraps only once, by 360, and only outside ±360, before clamping. For example, 370 becomes 10
	/// and is then clamped to [min, max].
	/// </summary>
	public float ClampAngle(float angle, float min, float max)
    {
     if (angle < -360F)
      angle += 360F;
     if (angle > 360F)
      angle -= 360F;
   
     return Mathf.Clamp(angle, min, max);
    }
	
	void OnMouseDown() {
		if (!InGamecontroller.SharedInstance.isPlayerBatting) {
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR) {
				OnTouchBegan (Input.mousePosition.x, Input.mousePosition.y);
				Screen.showCursor = true;
			}
		}	
	}
	
	void OnMouseDrag() {
		if (!InGamecontroller.SharedInstance.isPlayerBatting) {
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR) {
			OnTouchMoved(Input.mousePosition.x, Input.mousePosition.y);
			}
		}
	}
	
	void OnMouseUp() {
		if (!InGamecontroller.SharedInstance.isPlayerBatting) {
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR) {
				OnTouchReleased ();
				Screen.showCursor = true;
			}
		}
	}
	
}
