/*
 * Shows the average frame rate in the attached GUIText, refreshed every updateInterval seconds.
 * The text turns red below 10 FPS, yellow below 30 and green otherwise.
 */
using UnityEngine;

public class FPSHUD : MonoBehaviour 
{
	public float updateInterval = 0.5f;

	private float accum;
	private int frames;			
	private float timeleft;

	void Awake()
	{
		useGUILayout = false;
	}

	void Start () 
	{
		if (!guiText) 
		{
			// With no GUIText there is nothing to write to, so the component disables itself and
			// Update never runs.
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

	void Update () 
	{
		timeleft -= Time.deltaTime;
		// Adds each frame's rate, scaled by timeScale, to a running sum. For example, 20 ms frames
		// at timeScale 1 add 50 each, so the mean is 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			guiText.text = format;
			
			if(fps < 10)
			{
				guiText.material.color = Color.red;
			}
			else if(fps < 30)
			{
				guiText.material.color = Color.yellow;
			}
			else
			{
				guiText.material.color = Color.green;
			}
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		
	}
}
