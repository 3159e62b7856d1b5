/*
 * Draws a trail along the latest swipe. setSwipeTrailEffect spawns a copy of swipeParticle at the
 * swipe start, projected through TrailCamera. Update then eases it toward the swipe end until it
 * is close, stops the trail, and destroys the copy. A copy is spawned only when swipeMovingObject
 * is null, so at most one trail moves at a time.
 */
using UnityEngine;

public class SwipeTrail : MonoBehaviour
{
	private static SwipeTrail _instance = null;
	public static SwipeTrail SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SwipeTrail)) as SwipeTrail;				
			}
			return _instance;
		}
	}

	public bool showTrailEffect;
	public Vector3 endPos;
	public Camera TrailCamera;
	public Transform swipeParticle;
	public Transform swipeMovingObject;

	void Update ()
	{
		if (!showTrailEffect || swipeMovingObject == null) {
			return;
		}

		// Each frame covers deltaTime * 5 of the remaining gap, about 8% at 60 fps, so the object
		// slows as it nears the end.
		swipeMovingObject.position = Vector3.Lerp (swipeMovingObject.position, endPos, Time.deltaTime * 5f);

		// The easing never quite arrives, so a 1.2 unit threshold ends the motion.
		if (Vector3.Distance (swipeMovingObject.position, endPos) <= 1.2f) {
			showTrailEffect = false;
			swipeMovingObject.transform.GetComponent<TrailRenderer> ().time = 0;
			// Once the delayed Destroy runs, swipeMovingObject compares equal to null, which lets
			// the next swipe spawn a new trail.
			Destroy (swipeMovingObject.gameObject, .8f);
		}
	}

	public void setSwipeTrailEffect (Vector2 StartPos, Vector2 EndPos, bool showFlag)
	{
		if (Application.isEditor && swipeMovingObject == null) {
			swipeMovingObject = Instantiate (swipeParticle) as Transform;
			// Both ends use the depth that the start point gets when read as a world position, so
			// the trail lies in one plane facing the camera.
			Vector3 startScreenPoint = TrailCamera.WorldToScreenPoint (StartPos);
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint (new Vector3 (StartPos.x, StartPos.y, startScreenPoint.z));
			endPos = TrailCamera.ScreenToWorldPoint (new Vector3 (EndPos.x, EndPos.y, startScreenPoint.z));

		} else if (swipeMovingObject == null) {
			swipeMovingObject = Instantiate (swipeParticle) as Transform;
			Vector3 startScreenPoint = TrailCamera.WorldToScreenPoint (StartPos);
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint (new Vector3 (StartPos.x, StartPos.y, startScreenPoint.z));
			endPos = TrailCamera.ScreenToWorldPoint (new Vector3 (EndPos.x, EndPos.y, startScreenPoint.z));

		}

		// When a trail is already running, only the flag changes and the new positions are
		// ignored.
		showTrailEffect = showFlag;
	}
}
