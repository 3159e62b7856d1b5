using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The menu state machine: each GAME_STATE has one handler, which GUIManager.OnGUI calls every GUI
/// pass through _currentState. previousState lets a screen go back to where it was opened from.
/// </summary>
public static class GameStates
{
	public static GAME_STATE currentState;
	public static GAME_STATE previousState;
	public static CurrentState _currentState;
	private static Dictionary<GAME_STATE, CurrentState> states = new Dictionary<GAME_STATE, CurrentState> ();

	public static void RegisterStates (GAME_STATE state, CurrentState handler)
	{
		states [state] = handler;
	}

	public static void SetCurrent_State_TO (GAME_STATE state)
	{
		previousState = currentState;
		currentState = state;
		states.TryGetValue (state, out _currentState);
	}
}
