/*
 * Tracks one finger touching this object, meaning a ray hitting a collider tagged "Player", or a
 * screen zone in touchPad mode, and separates single taps from double taps. HandleTouchEvent
 * latches that finger and routes its phases. Began sets checkTap and movement clears it. A release
 * with checkTap still set queues SimgleTap after 0.5 seconds, or for a second tap queues DoubleTap
 * after 0.2 seconds. Start copies the current Euler angles into x and y and freezes rigidbody
 * rotation.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity adds a CapsuleCollider when one is missing, so the touch ray has a collider on this object
/// to hit.
/// </summary>
[RequireComponent (typeof(CapsuleCollider))]
public class TouchMovement : MonoBehaviour
{
	public Transform cam;
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 curPos;
	private RaycastHit hit;
	private int curFinger;
	public bool touchPad;
	public Rect touchZone;
	public Vector2 position = Vector2.zero;
	public Vector2 deadZone = Vector2.zero;
	public int tapCount;
	private float tapTimeWindow;	
	
	private void Awake ()
	{
		cam = Camera.main.transform;
	}
	
	private void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		// Frozen rotation keeps physics from turning the object.
		if (rigidbody)
			rigidbody.freezeRotation = true;		
	}
	
	private void Disable ()
	{
		gameObject.active = false;
	}
	
	private int lastFingerId = -1;
	
	void ResetJoystick ()
	{
		lastFingerId = -1;
		// Releasing the finger also zeroes the reported position.
		position = Vector2.zero;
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
	
	private int PedalFingerId;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public float xMinLimit = -20f;
	public float xMaxLimit = 80f;
	private float x = 0.0f;
	private float y = 0.0f;
	
	public bool checkTap;

	private void Update ()
	{
		
		HandleTouchEvent ();
		
	}
	
	public void HandleTouchEvent ()
	{	
		int count = Input.touchCount;
		// No touches clears the latch.
		if (count == 0) {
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
				} else {
					// A ray that hits nothing, or hits another tag, leaves the touch unlatched.
					if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.tag == "Player") {
							inDragZone = true;
							curFinger = t.fingerId;
							
						} else {
							inDragZone = false;
						}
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
						// A tapCount of 0 or 1 is treated as a first tap.
						if (t.tapCount <= 1 && checkTap) {
							StartCoroutine (CheckForSingleTap (0.5f));
						}
						else if (t.tapCount >= 2 && checkTap) {
							// A double tap cancels the single tap still queued from its first release.
							StopAllCoroutines ();
							StartCoroutine (CheckForDoubleTap (0.2f));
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
		// Moving clears the flag, so only a touch that does not move counts as a tap.
		checkTap = true;
	}

	public void OnTouchStationary ()
	{
	}
	
	public void OnTouchMoved (float deltaX, float deltaY)
	{
		checkTap = false;
	}

	public void OnTouchReleased ()
	{		
		ResetJoystick ();
	}
	
	public void SimgleTap ()
	{	
	}
	
	public void DoubleTap ()
	{	
	}
	
	IEnumerator CheckForSingleTap (float sec)
	{
		
		// The wait leaves time for a second tap to cancel this single tap.
		yield return new WaitForSeconds (sec);
		
		SimgleTap ();
	}

	IEnumerator CheckForDoubleTap (float sec)
	{
		
		yield return new WaitForSeconds (sec);
		
		DoubleTap ();
		// Stops every coroutine on this object, including a single-tap one queued since.
		StopAllCoroutines ();
		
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
