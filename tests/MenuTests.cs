/*
 * Checks the main menu and team selection through clicks and keys: what the menu draws and plays
 * at start, the sound toggle, help and the Escape exit prompt. The team-selection tests check how
 * the arrows move the team and wicket indexes and that Play writes the choice to PlayerPrefs and
 * loads the InGame level.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsPlaysMusicAndTogglesSound()
	{
		Play.Start();
		Assert.True(Play.Drew("TEX_MENU_BG") && Play.Drew("BTN_QUICK_MATCH_NORMAL") && Play.Drew("BTN_HELP_NORMAL") && Play.Drew("BTN_SOUND_ON"));
		// Starting the menu must issue exactly one web request.
		Assert.Single(WWW.Requests);
		var music = Camera.main.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// The sound button switches MySound.soundON and swaps its sprite between the on and off
		// textures; a second click restores both.
		Play.Run("click 914 33", "wait 1");
		Assert.False(MySound.SharedInstance.soundON);
		Assert.True(Play.Drew("BTN_SOUND_OFF"));
		Play.Run("click 914 33");
		Assert.True(MySound.SharedInstance.soundON);
		Assert.True(Play.Drew("BTN_SOUND_ON"));
	}

	[Fact]
	public void HelpFromMainMenuGoesBackToIt()
	{
		Play.Start();
		Play.Run("click 760 507");
		Assert.Equal(GAME_STATE.HELP, GameStates.currentState);
		Assert.True(Play.Drew("TEX_HELP_BATTING_DETAILS"));
		Play.Run("click 795 600");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void EscapeOpensTheExitPromptASecondEscapeOrNoClosesItAndYesQuits()
	{
		Play.Start();
		Play.Run("key Escape");
		Assert.True(Play.Shows("Do you want to Exit From the Game ?"));
		// Escape toggles the exit prompt, so a second press closes it just as No does; only Yes
		// sets QuitRequested.
		Play.Run("key Escape");
		Assert.False(Play.Shows("Do you want to Exit"));
		Play.Run("key Escape");
		Assert.True(Play.Shows("Do you want to Exit"));
		Play.Run("click 360 383");
		Assert.False(Play.Shows("Do you want to Exit"));
		Play.Run("key Escape");
		Assert.True(Play.Shows("Do you want to Exit"));
		Assert.False(Engine.QuitRequested);
		Play.Run("click 585 383");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TeamSelectionPlayStartsABattingOnlyQuickMatch()
	{
		Play.Start();
		// Two clicks on the opponent's right arrow, then Play; the match setup is read back from
		// PlayerPrefs rather than from the live objects.
		Play.Run("click 760 421", "click 878 383", "click 878 383", "click 829 611");
		Assert.Equal(3, PlayerPrefs.GetInt("playerTeamIndex"));
		Assert.Equal(6, PlayerPrefs.GetInt("opponentTeamIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("isBattingOnly"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalWicketsforPlay"));
		// The chosen opponent's name is printed to the log when the match is set up.
		Assert.True(Play.Printed("OpponentTeam::NEW ZEALAND"));
		Assert.Equal("InGame", Engine.LoadedLevel);
	}

	[Fact]
	public void TeamArrowsSkipTheOtherTeamWrapAndCycleWickets()
	{
		Play.Start();
		Play.Run("click 760 421");
		// The expected values fit eight teams, 0 to 7, with the player starting on 3 and the
		// opponent on 4: four right clicks step 5 (skipping 4), 6, 7, then wrap to 0.
		for (int i = 0; i < 4; i++) Play.Run("click 878 290");
		Assert.Equal(0, GameManager.SharedInstance.playerTeamIndex);
		Play.Run("click 878 383", "click 878 383", "click 878 383");
		Play.Run("click 540 290");
		// The opponent steps 5, 6, 7; the player's left arrow then wraps from 0 to 7, which the
		// opponent holds, so it lands on 6.
		Assert.Equal(6, GameManager.SharedInstance.playerTeamIndex);
		Play.Run("click 540 383", "click 540 383");
		// From 7 the opponent's left arrow skips the player's 6 and lands on 5, then on 4.
		Assert.Equal(4, GameManager.SharedInstance.opponentTeamIndex);
		Play.Run("click 540 475");
		Assert.Equal(2, GameManager.SharedInstance.WicketIndex);
		Play.Run("click 878 475");
		// The wicket choice wraps both ways: left from its start gives 2, and right from 2 gives
		// 0.
		Assert.Equal(0, GameManager.SharedInstance.WicketIndex);
		Play.Run("click 120 611");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}
}
