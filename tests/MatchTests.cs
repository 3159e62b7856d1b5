/*
 * Drives the game with scripted commands (clicks at screen positions, keys, waits and messages
 * sent to objects by name), then checks the shared controllers' states, the time scale and what
 * was drawn, shown or printed. The match-start test follows one path through the stages: ground
 * view, opener selection, openers entering, bowler selection, then the pitch view. The pause test
 * checks that a paused clock really stops and that each pause-menu route leads back to the pause
 * menu, the game or the main menu level. Later tests start from the pitch view through
 * Play.ToPitch.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void MatchStartsThroughGroundViewOpenersAndBowlerToThePitch()
	{
		Play.Start();
		// The first click opens team selection and the second is its Play button; the three-second
		// wait lets the InGame level load before its state is read.
		Play.Run("click 760 421", "click 829 611", "wait 3");
		Assert.Equal("InGame", Engine.LoadedLevel);
		Assert.Equal(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW, InGamecontroller.SharedInstance.currentState);
		// The same screen position advances each stage of the match start.
		Play.Run("click 829 611", "wait 1");
		Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, GameStates.currentState);
		Assert.True(Play.Shows("A.BURTH (RH)"));
		Play.Run("click 829 611", "wait 1");
		Assert.Equal(INGAME_STATES.BATSMAN_ENTERING_GROUND, InGamecontroller.SharedInstance.currentState);
		Assert.Equal(BANNERS.BANNER_OPENING_BATSMEN, Banners.SharedInstance.currentBanner);
		Play.Run("click 829 611", "wait 1");
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		// No input here: the bowler selection screen gives way to the pitch view by itself within
		// these five seconds.
		Play.Run("wait 5");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, InGamecontroller.SharedInstance.currentState);
		Assert.NotNull(BowlerScript.SharedInstance.BowlerObject);
		// The tap-to-play prompt is absent on arrival at the pitch and drawn three seconds later,
		// so this pair checks its delay and not just that it appears.
		Assert.False(Play.Drew("TEX_TAP_TO_PLAY"));
		Play.Run("wait 3");
		Assert.True(Play.Drew("TEX_TAP_TO_PLAY"));
		Assert.True(Play.Shows("WI") && Play.Shows("0/0") && Play.Shows("0.0"));
	}

	[Fact]
	public void PauseMenuStopsTimeAndLeadsToHelpScoreboardAndMainMenu()
	{
		Play.ToPitch();
		Play.Run("key Escape");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		// With timeScale at 0, a one-second wait must leave Time.time exactly where it was, and
		// resuming must put the scale back to 1.
		Assert.Equal(0f, Time.timeScale);
		float frozen = Time.time;
		Play.Run("wait 1");
		Assert.Equal(frozen, Time.time);
		Play.Run("click 692 199");
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Assert.Equal(1f, Time.timeScale);

		// Help returns to the pause menu rather than to the game, so the scoreboard and main-menu
		// buttons can be tried from the same pause.
		Play.Run("key Escape", "click 692 279");
		Assert.Equal(GAME_STATE.HELP, GameStates.currentState);
		Play.Run("click 795 600");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);

		Play.Run("click 692 359");
		Assert.Equal(GAME_STATE.SCORE_BOARD, GameStates.currentState);
		Assert.True(Play.Shows("A.BURTH") && Play.Shows("T.BQSET"));
		// This button switches the scoreboard from the batting card to the bowling card.
		Play.Run("click 147 600");
		Assert.True(Play.Drew("TEX_SCOREBOARD_BOWLING_TEXT") && Play.Shows("M.STEIRC"));
		Play.Run("click 828 600");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);

		Play.Run("click 692 437");
		Assert.True(Play.Shows("MAIN MENU?"));
		// Declining the main-menu prompt keeps the pause menu; confirming it must load MainMenu
		// with timeScale back at 1, so the menu never runs on a stopped clock.
		Play.Run("click 406 502");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Play.Run("click 692 437", "click 584 502");
		Assert.Equal("MainMenu", Engine.LoadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Drew("TEX_MENU_BG"));
	}

	[Fact]
	public void AfterTheMenuPromptEscapePausesAndEscapeResumesTheDelivery()
	{
		Play.ToPitch(1, "key Escape", "click 360 383");
		// Escape comes one second after the tap that bowls, so the pause falls in the middle of a
		// delivery.
		Play.Run("click 480 300", "wait 1", "key Escape");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Play.Run("key Escape");
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		float resumed = Time.time;
		// Reaching READY_TO_PLAY within 8 and a later Time.time show that the delivery carried on
		// once Escape resumed it.
		Assert.True(Play.Until(() => InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY, 8));
		Assert.True(Time.time > resumed);
	}

	[Fact]
	public void PlatformMessagesPauseReleaseImagesAndSetTheVendorId()
	{
		Play.ToPitch();
		// Platform lifecycle messages go to ApplicationManager by name; entering the background
		// must pause the match.
		Play.Run("send ApplicationManager applicationDidEnterBackground");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Player.Program.Execute("send ApplicationManager applicationDidReceiveMemoryWarning");
		Assert.True(Play.Printed("applicationDidReceiveMemoryWarning"));
		// The private static imageCache is read by reflection: after a memory warning it must hold
		// no images.
		Assert.Empty(((System.Collections.Hashtable)typeof(Images).GetField("imageCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)));
		// The argument has spaces around it and hyphens inside, and the stored id keeps neither: "
		// ab-12-cd " becomes "ab12cd".
		Play.Run("send ApplicationManager setVendorId  ab-12-cd ");
		Assert.Equal("ab12cd", ApplicationManager.VendorId);
	}

	[Fact]
	public void FpsOverlayShowsTheFrameRate()
	{
		Play.ToPitch();
		// The overlay prints the rate with two decimals followed by FPS.
		Assert.Contains("30.00 FPS", Engine.ScreenText());
	}
}
