using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sorts three blank player records with CompareByRuns; nothing is done with the result.
/// </summary>
public class Test : MonoBehaviour
{
	public Transform Ball;
	private Vector3 relativePosition;
	public Transform TempObject;
	public Transform Swipe;
	
	// Use this for initialization
	void Start ()
	{
	
		List<Player_Details> Data1 = new List<Player_Details> ();
		
		Player_Details wwasdasdasdasd = new Player_Details ();
		
		Player_Details asda = new Player_Details ();
		Player_Details lk = new Player_Details ();
		
		
		Data1.Add (wwasdasdasdasd);
		Data1.Add (asda);
		Data1.Add (lk);
		// Order comes only from Player_Details.CompareByRuns.
		Data1.Sort (Player_Details.CompareByRuns);
		
		foreach (Player_Details pd in Data1) {
		
		}
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}

}
