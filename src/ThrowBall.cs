/*
 * Moves ballToThrow along an arc toward target each frame. Update calls LobTrajectory, which
 * interpolates from the first recorded start to the target and adds a sine lift, while turning
 * this object to face the ball. ballThrow, a separate path, launches the ball once with a
 * rigidbody velocity toward player, aimed 15 degrees above the direct elevation and clamped to
 * 10..85.
 */
using UnityEngine;

public class ThrowBall : MonoBehaviour
{
	public GameObject ballToThrow;
	public Transform player;
	private bool ballCounter;
	private GameObject ball;
	private float lerpPos;

	void Update ()
	{
		throwBall ();
	}

	private void throwBall ()
	{
		LobTrajectory (ballToThrow.transform, target);
	}

	private void ballThrow ()
	{
		if (!ballCounter) {
			ball = ballToThrow;
			float ang = ElevationAngle (player);
			float aim = ang + 15;
			aim = Mathf.Clamp (aim, 10, 85);
			ball.rigidbody.velocity = BallisticVel (player, aim);
			ballCounter = true;
		}
	}

	Vector3 BallisticVel (Transform target, float angle)
	{
		Vector3 dir = target.position - ball.transform.position;
		float h = dir.y; 
		dir.y = 0;
		float dist = dir.magnitude; 
		// Uses the range formula v = sqrt(d g / sin 2a), with the height gap folded into d.
		// Example: a = 45, d = 10, h = 0 and g = 9.81 give v ≈ 9.9.
		float a = angle * Mathf.Deg2Rad; 
		// Raising y by dist * tan(a) makes the flat direction climb at exactly the launch angle.
		dir.y = dist * Mathf.Tan (a);
		dist += h / Mathf.Tan (a);
		float vel = Mathf.Sqrt (dist * Physics.gravity.magnitude / Mathf.Sin (2 * a));
		return vel * dir.normalized;
	}
		float ElevationAngle(Transform target) {
		Vector3 dir = target.position - ball.transform.position;
		Vector3 flatDir = new Vector3(dir.x, 0, dir.z);
		float ang = Vector3.Angle(dir, flatDir);
		// Vector3.Angle is never negative, so the sign is restored for a target below the ball.
		if (dir.y < 0) ang = -ang;
		return ang;
	}

	public float speed = 1.0f;
	public float trajectoryHeight = 10.0f;

	public Transform target;
	private Vector3 startPos = Vector3.zero;

	public void LobTrajectory(Transform objectTrans, Transform target)
	{
		Quaternion rotation = Quaternion.LookRotation(objectTrans.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 4);
		
		// A zero vector means the start is not yet recorded; a ball starting exactly at the origin
		// would be re-read each frame.
		if(startPos == Vector3.zero)
			startPos = objectTrans.position;


		// With speed 1 the progress runs from 0 to 1 in one second and then stays at 1.
		lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * speed, 0, 1);
		
		objectTrans.position = Vector3.Lerp(startPos, target.position, lerpPos);
		// Sin(lerpPos * PI) is 0 at both ends and 1 halfway, so the peak lift is trajectoryHeight
		// at the midpoint.
		objectTrans.position = new Vector3(objectTrans.position.x, 
		                                   objectTrans.position.y + trajectoryHeight * Mathf.Sin(lerpPos * Mathf.PI),
		                                   objectTrans.position.z);
	}

}
