/*
 * Start builds three default Player_Details entries in a list and orders them using
 * Player_Details.CompareByRuns as the comparison.
 */
using UnityEngine;
using System.Collections.Generic;

public class Test : MonoBehaviour
{
	public Transform Ball;
	private Vector3 relativePosition;
	public Transform TempObject;
	public Transform Swipe;
	
	// Use this for initialization
	void Start ()
	{
	
		List<Player_Details> players = new List<Player_Details> ();
		
		Player_Details firstPlayer = new Player_Details ();
		
		Player_Details secondPlayer = new Player_Details ();
		Player_Details thirdPlayer = new Player_Details ();
		
		
		players.Add (firstPlayer);
		players.Add (secondPlayer);
		players.Add (thirdPlayer);
		// List.Sort with a comparison is not stable, so players with equal runs may come out in
		// any order.
		players.Sort (Player_Details.CompareByRuns);
		
		foreach (Player_Details player in players) {
		
		}
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}

}
