/*
 * Replays a seeded match from its input alone: every test rebuilds it from scratch with ToPitch
 * and the first entries of Balls, then drives and checks the delivery it is about. The waits in
 * each entry time the swipe against the bowled ball, so each outcome (dot ball, runs, four, catch,
 * six, bowled) depends on seed 1 and those timings together. Scores carry over, so the four
 * expects 5 runs and the six 11; changing an earlier entry shifts every later expectation.
 */
using UnityEngine;
using Xunit;

// The seed-1 match of the README's example, ball by ball: each test replays it up to the ball it looks at.
public class PlayTests
{
	static InGamecontroller Game => InGamecontroller.SharedInstance;
	static BatsmanScript Batsman => BatsmanScript.SharedInstance;

	/// <summary>
	/// One entry per delivery, in match order. Entries after a wicket also click through the
	/// celebration, the banner and the batsman selection, so that the next entry starts from the
	/// pitch view.
	/// </summary>
	static readonly string[][] Balls =
	{
		new[] { "click 480 300", "wait 4.5", "swipe 480 400 480 200", "wait 12" },
		new[] { "click 480 300", "wait 4.35", "swipe 480 400 720 350", "wait 0.3", "click 887 273", "wait 3.4", "click 887 273", "wait 1", "click 871 273", "wait 14" },
		new[] { "click 480 300", "wait 4.45", "swipe 480 400 640 240", "wait 12" },
		new[] { "click 480 300", "wait 1", "click 58 273", "wait 3.4", "swipe 480 400 680 500", "wait 8", "click 829 611", "wait 1", "click 829 611", "wait 1", "click 795 600", "wait 4" },
		new[] { "click 480 300", "wait 1", "click 58 273", "wait 3.4", "swipe 480 400 480 200", "wait 12" },
		new[] { "click 480 300", "wait 8", "click 829 611", "wait 6", "click 92 601", "wait 1", "click 829 611", "wait 2", "click 795 600", "wait 8" },
		new[] { "click 480 300", "wait 4.5", "swipe 480 400 679 417", "wait 1.0", "click 887 273", "wait 10", "click 829 611", "wait 6" },
	};

	// Quick Match, Play, then Skip, Play, Skip, Play through the match start to the first pitch view.
	static void ToPitch()
	{
		// The seed of 1 makes the match repeat exactly from one run to the next.
		Play.Start(1);
		Play.Script("click 760 421", "click 829 611", "wait 2", "click 829 611", "wait 1", "click 829 611", "wait 1", "click 829 611", "wait 1", "click 829 611", "wait 3");
	}

	static void PlayBalls(int count)
	{
		ToPitch();
		// Entries are replayed in order from the first; a count above seven would run past the end
		// of Balls.
		for (int ball = 0; ball < count; ball++) Play.Script(Balls[ball]);
	}

	[Fact]
	public void TapBowlsAndAPerfectSwipeIsHitThenFieldedForADotBall()
	{
		ToPitch();
		Play.Script("click 480 300", "wait 2");
		// Two seconds after the tap the bowler is still in his fast run-up, with the ball
		// indicator drawn.
		Assert.Equal(BOWLER_STATES.BOWLER_FAST_RUN, BowlerScript.SharedInstance.currentState);
		Assert.True(Play.Drew("TEX_BALL_INDICATOR_LEVEL"));
		// A swipe 4.5 seconds after the tap is rated PERFECT; the bowled test swipes at 4.2 and
		// gets VERY_EARLY, so the timing window is narrow.
		Play.Script("wait 2.5", "swipe 480 400 480 200", "wait 1");
		Assert.Equal(SHOT_ACCURACY.PERFECT, Batsman.shotAccuracy);
		Assert.True(BallScript.SharedInstance.isHitToBat);
		Assert.True(Play.Drew("TEX_HUD_SHOT_ACCURACY"));
		// Once the fielder lets the throw go, the ball is no longer shown in his hand.
		Assert.True(Play.Until(() => BallScript.SharedInstance.isBallThrownAtWeeketKeeper));
		var thrower = WicketKeeper.SharedInstance.fielder.GetComponent<Fielder>();
		Play.Run("wait 0.2");
		Assert.False(thrower.ballPosition.renderer.enabled);
		Play.Script("wait 11");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Game.currentState);
		// The ball was hit but fielded, so no runs, yet it still counts as one legal ball.
		Assert.Equal(0, Game.CurrentMatchRuns);
		Assert.Equal(1, Game.goodBallCnt);
	}

	[Fact]
	public void RunsCountPerCompletedRunACancelledRunDoesNotAndAnOddRunChangesStrike()
	{
		PlayBalls(1);
		var opener = Batsman.BatsmanObject;
		Play.Script("click 480 300", "wait 4.35", "swipe 480 400 720 350", "wait 0.3", "click 887 273");
		// Waits up to 5 for the first run to be completed; the next click starts a second run,
		// which is then cancelled.
		Assert.True(Play.Until(() => Batsman.RunningRuns == 1, 5));
		Assert.Equal(1, Game.CurrentMatchRuns);
		Play.Script("click 887 273", "wait 1");
		Assert.True(Play.Drew("BTN_CANCEL_RUN_NORMAL"));
		Play.Script("click 871 273", "wait 14");
		// If a run were still in progress the ternary yields -1 and fails; otherwise only the
		// completed run counts, leaving 1.
		Assert.Equal(1, Batsman.RunningRuns == 0 ? Game.CurrentMatchRuns : -1);
		Assert.Equal(1, opener.BatsmanRuns);
		// Two balls: the dot ball before this one and this one. The odd single means the other
		// batsman is now on strike.
		Assert.Equal(2, opener.BallsPlayed);
		Assert.NotSame(opener, Batsman.BatsmanObject);
		Assert.Equal(1, BowlerScript.SharedInstance.BowlerObject.BowlerRuns);
		Assert.True(Play.Shows("1/0"));
	}

	[Fact]
	public void FourAlongTheGroundIsSignalledWithItsEffectAndCheerGirlsThenTheNextBall()
	{
		PlayBalls(2);
		Play.Script("click 480 300", "wait 4.45", "swipe 480 400 640 240");
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.UMPIRE_DECISION));
		Assert.Equal(UMPIRE_DECISION.FOUR, Umpire.SharedInstance.currentDecision);
		Assert.True(BallScript.SharedInstance.isBallGrounded);
		Assert.Equal(EFFECTS.EFFECT_4_RUNS, Effects.SharedInstance.currentEffect);
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.SHOW_CHEERS_GIRLS));
		Assert.True(CheerGirls.SharedInstance.isDancing);
		Play.Script("click 829 611", "wait 1");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Game.currentState);
		// One run before plus the four: 5.
		Assert.Equal(5, Game.CurrentMatchRuns);
		Assert.Equal(1, Game.fourHitCount_serialHitter);
	}

	[Fact]
	public void CatchTakesTheWicketAndTheBatsmanWalksOffForTheNextOne()
	{
		PlayBalls(3);
		var striker = Batsman.BatsmanObject;
		Play.Script("click 480 300", "wait 1", "click 58 273", "wait 3.4", "swipe 480 400 680 500");
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.UMPIRE_DECISION));
		Assert.Equal("Caught out", striker.outStatus);
		Assert.Equal(1, Game.WicketCount);
		// The catch adds no runs, so the total stays at 5.
		Assert.Equal(5, Game.CurrentMatchRuns);
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.SHOW_CHEERS_GIRLS));
		Play.Script("click 829 611", "wait 1");
		Assert.Equal(INGAME_STATES.BATSMAN_EXIT_GROUND, Game.currentState);
		Assert.Equal(BANNERS.BANNER_BATSMAN_DETAILS, Banners.SharedInstance.currentBanner);
		Play.Script("click 829 611", "wait 1");
		Assert.Equal(GAME_STATE.BATSMAN_SELECT_SCREEN, GameStates.currentState);
		Assert.True(Play.Shows("Caught out"));
		Play.Script("click 795 600", "wait 4");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Game.currentState);
		Assert.False(Batsman.BatsmanObject.isOut);
		Assert.NotSame(striker, Batsman.BatsmanObject);
		// The incoming batsman is not out and has faced no balls.
		Assert.Equal(0, Batsman.BatsmanObject.BallsPlayed);
	}

	[Fact]
	public void LoftedHitOverTheRopeIsSix()
	{
		PlayBalls(4);
		// PlayBalls(4) replays the first four entries, so this replays the fifth; 5 runs plus the
		// six gives 11.
		Play.Script(Balls[4]);
		Assert.Equal(1, Batsman.BatsmanObject.Sixes);
		Assert.Equal(11, Game.CurrentMatchRuns);
		Assert.True(Play.Shows("11/1"));
	}

	[Fact]
	public void FarTooEarlySwipeMissesAndTheBallBowlsTheBatsmanWhoIsDisappointedThenWalksOffWithHisDuck()
	{
		ToPitch();
		var striker = Batsman.BatsmanObject;
		Play.Script("click 480 300", "wait 4.2", "swipe 480 400 480 200");
		// The result of Until is ignored: the next assert checks the rating itself, with at most
		// one second of waiting.
		Play.Until(() => Batsman.shotAccuracy != SHOT_ACCURACY.NONE, 1);
		Assert.Equal(SHOT_ACCURACY.VERY_EARLY, Batsman.shotAccuracy);
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.UMPIRE_DECISION));
		Assert.False(BallScript.SharedInstance.isHitToBat);
		Assert.True(BallScript.SharedInstance.ishitToStump);
		Assert.Equal("Bowled out", striker.outStatus);
		Assert.Equal(1, BowlerScript.SharedInstance.BowlerObject.Wickets);
		Assert.True(Play.Until(() => Game.currentState == INGAME_STATES.SHOW_CHEERS_GIRLS));
		Play.Script("click 829 611", "wait 1");
		Assert.Equal(INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE, Game.currentState);
		Assert.Equal(BATSMAN_STATES.DISSAPOINTMENT, Batsman.currentState);
		Play.Script("click 92 601", "wait 1");
		Assert.Equal(INGAME_STATES.BATSMAN_EXIT_GROUND, Game.currentState);
		// Out without scoring, the batsman leaves with the duck effect.
		Assert.Equal(EFFECTS.DUCK_ANIMATION, Effects.SharedInstance.currentEffect);
		Assert.True(Play.Drew("TEX_DUCK_SPRITE"));
		Assert.Equal(BANNERS.BANNER_BATSMAN_DETAILS, Banners.SharedInstance.currentBanner);
	}

	[Fact]
	public void LastWicketEndsTheMatchWithItsResultCoinsAndHighScore()
	{
		// The seventh entry takes the last wicket, ending the match and loading MainMenu with the
		// 11 runs from 7 balls.
		PlayBalls(7);
		Assert.Equal("MainMenu", Engine.LoadedLevel);
		Assert.True(Play.Shows("You have Scored \n11 Runs in 7 Balls"));
		Assert.Equal(11, PlayerPrefs.GetInt("no_oldMatchRuns"));
		// Finishing a match must add coins to TotalCoinsEarned.
		Assert.True(PlayerPrefs.GetInt("TotalCoinsEarned") > 0);
		Play.Run("click 774 566");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}
}
