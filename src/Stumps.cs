/*
 * Plays one stumps clip chosen by enum value, so animationClips must be ordered to match
 * STUMPS_ANIMATION.
 */
using UnityEngine;

public class Stumps : MonoBehaviour
{	
	private static Stumps _instance = null;
	public static Stumps SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Stumps)) as Stumps;				
			}
			return _instance;
		}
	}
	public AnimationClip[] animationClips;

	public void play (STUMPS_ANIMATION anim)
	{

		animation.clip = animationClips [(int)anim];
		animation.Play ();
		
	}
}
