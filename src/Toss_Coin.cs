using UnityEngine;

public class Toss_Coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		transform.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		// The coin is shown only from 33.6% to 76.9% of the clip; the later test wins after that
		// point.
		if (animation[animation.clip.name].normalizedTime > 0.336f) {		
			transform.renderer.enabled = true;
		}
		if (animation[animation.clip.name].normalizedTime > 0.769f) {		
			transform.renderer.enabled = false;
		}

	}
}
