/*
 * Checks the umpire's counting rules by setting game states and umpire calls directly instead of
 * bowling by input, so each delivery's outcome is chosen. Delivery starts a delivery, makes the
 * given calls in order, then runs frames until the game is back at the pitch view or has left the
 * in-game state. The tests cover extras, legal balls, overs and maidens, free hits, the first call
 * winning and an achievement unlock. Two tests use real deliveries instead: the leg-side wide, and
 * the first ball from the pitch view.
 */
using UnityEngine;
using Xunit;

// The umpire's counting rules, with each delivery's calls made as the fielders, keeper and ball make them.
public class ScoringTests
{
	static InGamecontroller Game => InGamecontroller.SharedInstance;

	// One delivery from the pitch view: bowled (START_BOWLING's entry, the release's state), the calls
	// made, then the signal and whatever follows it, until the game is back at the pitch view or elsewhere.
	static void Delivery(params UMPIRE_DECISION[] calls)
	{
		Game.WicketSequenceList.Add(0);
		Game.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);
		// All calls are made in order before any frame runs; the test expecting FOUR, SIX, NODDING
		// to score 4 relies on this.
		foreach (var call in calls) Umpire.SharedInstance.setUmpireDecisionTo(call);
		// Stops at the pitch view, when the game leaves INGAME (as after a completed over) or
		// after 300 frames, whichever comes first.
		for (int frame = 0; frame < 300 && Game.currentState != INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME; frame++) Engine.Frame();
		// One more frame always runs after the loop, whichever way it stopped.
		Engine.Frame();
	}

	[Fact]
	public void WideAddsARunAndAnExtraButNoBallOfTheOver()
	{
		Play.ToPitch();
		// The wide is followed by NODDING so that the delivery reaches its signal.
		Delivery(UMPIRE_DECISION.WIDE, UMPIRE_DECISION.NODDING);
		Assert.Equal(1, Game.CurrentMatchRuns);
		Assert.Equal(1, Game.TotalGameExtras);
		Assert.Equal(1, BowlerScript.SharedInstance.BowlerObject.BowlerExtras);
		Assert.Equal(0, Game.goodBallCnt);
		Assert.Equal(0, BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed);
		Assert.True(Play.Shows("1/0") && Play.Shows("0.0"));
		// Six legal balls complete the over; the wide's run was conceded in it, so it is no
		// maiden.
		for (int ball = 0; ball < 6; ball++) Delivery(UMPIRE_DECISION.NODDING);
		Assert.Equal(1, Game.NoOfOversDone);
		Assert.Equal(0, BowlerScript.SharedInstance.BowlerObject.Maidens);
	}

	[Fact]
	public void BallTurningDownTheLegSideIsCalledWideByTheKeeperAndIsNoBallOfTheOver()
	{
		// Seed 24 makes the first ball turn down the leg side without a shot being played.
		Play.ToPitch(24);
		Play.Run("click 480 300");
		Assert.True(Play.Until(() => Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.WIDE));
		Assert.Equal(WICKET_KEEPER_STATES.DIVE_LEFT, WicketKeeper.SharedInstance.currentState);
		Assert.Equal(EFFECTS.EFFECT_WIDE, Effects.SharedInstance.currentEffect);
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.SHOW_PITCH));
		Assert.Equal(1, Game.TotalGameExtras);
		Assert.Equal(0, Game.goodBallCnt);
		Assert.True(Play.Shows("1/0") && Play.Shows("0.0"));
	}

	[Fact]
	public void NoBallFromTheMeterGivesAFreeHitForTheNextBallOnly()
	{
		Play.ToPitch();
		// The meter's no-ball flag is set by hand and cleared after the delivery, so only the next
		// ball is a free hit.
		BallIndicatorScript.SharedInstance.isNoBall = true;
		Delivery(UMPIRE_DECISION.NODDING);
		Assert.Equal(1, Game.TotalGameExtras);
		Assert.Equal(0, Game.goodBallCnt);
		Assert.True(Game.isFreeHit);
		Assert.Equal(UMPIRE_DECISION.FREE_HIT, Umpire.SharedInstance.currentDecision);
		BallIndicatorScript.SharedInstance.isNoBall = false;
		Delivery(UMPIRE_DECISION.NODDING);
		Assert.False(Game.isFreeHit);
		Assert.Equal(1, Game.goodBallCnt);
	}

	[Fact]
	public void OnlyTheFirstFinalCallOfADeliveryCounts()
	{
		Play.ToPitch();
		Delivery(UMPIRE_DECISION.FOUR, UMPIRE_DECISION.SIX, UMPIRE_DECISION.NODDING);
		Assert.Equal(4, Game.CurrentMatchRuns);
		Assert.Equal(1, Game.goodBallCnt);
		Assert.Equal(1, BatsmanScript.SharedInstance.BatsmanObject.Fours);
		Assert.Equal(0, BatsmanScript.SharedInstance.BatsmanObject.Sixes);
	}

	[Fact]
	public void SixthLegalBallClosesAMaidenOverAndTheStrikeChanges()
	{
		Play.ToPitch();
		var striker = BatsmanScript.SharedInstance.BatsmanObject;
		var bowler = BowlerScript.SharedInstance.BowlerObject;
		// Five legal balls leave the over open; the sixth closes it.
		for (int ball = 0; ball < 5; ball++) Delivery(UMPIRE_DECISION.NODDING);
		Assert.Equal(0, Game.NoOfOversDone);
		Assert.Equal(5, Game.goodBallCnt);
		Delivery(UMPIRE_DECISION.NODDING);
		Assert.Equal(1, Game.NoOfOversDone);
		Assert.Equal(1, bowler.Maidens);
		Assert.Equal(1, bowler.OverCount);
		Assert.Equal(6, Game.NoOfBalls);
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		// The bowler selection screen gives way to the pitch view by itself, bringing a new bowler
		// and the other batsman on strike.
		Play.Run("wait 5");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Game.currentState);
		Assert.NotSame(striker, BatsmanScript.SharedInstance.BatsmanObject);
		Assert.NotSame(bowler, BowlerScript.SharedInstance.BowlerObject);
	}

	[Fact]
	public void ThreeFoursInAnOverUnlockSerialHitterAndItsPlateSlidesIn()
	{
		Play.ToPitch();
		for (int ball = 0; ball < 3; ball++) Delivery(UMPIRE_DECISION.FOUR);
		string name = GameManager.SharedInstance.AchievementIcons[(int)ACHIEVEMENTS.SERIAL_HITTER];
		Assert.Equal(1, PlayerPrefs.GetInt(name));
		// Unlocking resets the fours counter to 0.
		Assert.Equal(0, Game.fourHitCount_serialHitter);
		Assert.True(Play.Until(() => Play.Shows(name) && Play.Drew("TEX_ACHIEVEMENT_ICONS"), 1));
		float plateX = Engine.Draws.Find(d => d.Texture != null && d.Texture.EndsWith("TEX_ICONS_PLATE_DESIGN")).Rect.x;
		Play.Run("wait 0.3");
		// The plate's x grows over 0.3 seconds, so it is moving right.
		Assert.True(Engine.Draws.Find(d => d.Texture != null && d.Texture.EndsWith("TEX_ICONS_PLATE_DESIGN")).Rect.x > plateX);
	}
}
