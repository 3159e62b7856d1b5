using UnityEngine;

/// <summary>
/// One player of a team: built by GameManager.GetTeamInfo, with his batting and bowling figures
/// for the current match.
/// </summary>
public class Player_Details
{
	public int PlayerId;
	public string Name;
	public string BatsmanTypeLabel;
	public BATSMAN_TYPE batsManType;
	public string BowlerBowlingTypeLabel;
	public BOWLER_TYPE BowlerBowlingType = BOWLER_TYPE.NONE;
	public bool isAvailable = true;
	public bool isBowlerAvailable = true;
	public bool isOut;
	public string outStatus = "";
	public int BatsmanRuns;
	public int BallsPlayed;
	public int Fours;
	public int Sixes;
	public int OverCount;
	public int goodBallsThrown;
	public int Maidens;
	public int BowlerRuns;
	public int BowlerExtras;
	public int Wickets;

	// Best first: most runs, most wickets.
	public static int CompareByRuns (Player_Details x, Player_Details y)
	{
		return y.BatsmanRuns.CompareTo (x.BatsmanRuns);
	}

	public static int CompareByWickets (Player_Details x, Player_Details y)
	{
		return y.Wickets.CompareTo (x.Wickets);
	}
}
