using UnityEngine;

/// <summary>
/// Fades this object's material alpha toward the target until it reaches 0.56.
/// </summary>
public class FadeIN : MonoBehaviour {

    public GameObject fadePlane;
    Color color;
    public float fadeSpeed = 32.5f;
    // Use this for initialization
    void Start ()
    {
        color = renderer.material.color;
        // An alpha of 25 is far above 1, so the lerp moves fast and the loop stops as soon as
        // alpha passes 0.56.
        color.a = 25;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (renderer.material.color.a < 0.56f)
        {
            renderer.material.color = Color.Lerp(renderer.material.color, color, fadeSpeed * Time.deltaTime);
        }
	}
}
