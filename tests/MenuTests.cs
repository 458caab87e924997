/*
 * Checks the splash and main menu from start to finish through the Host and Game helpers. Each
 * test starts from Game.Fresh, reaches a scene, drives it with clicks, toggles and elapsed time,
 * then reads back saved preferences, visible labels and the Host.Lines log. Checks against
 * Host.Lines depend on clearing the log just before the action under test, because earlier steps
 * also write audio and other lines into it. Expected texts such as PLACAR depend on language index
 * 1, which the splash stores when Portuguese is chosen.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Jobs 1 to 4, 9 to 11 and 21: the splash, the main menu and its panels.</summary>
public class MenuTests
{
	[Fact]
	public void SplashShowsTheFlagsOnAFirstRunAndTheChosenLanguageIsSaved()
	{
		Game.Fresh();
		Host.LoadFirstScene();
		// Running past the five-second mark shows that without a saved Language key the splash
		// does not move on by itself and waits for a flag to be chosen.
		Host.Run(5.2f);
		Assert.Equal("splash", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("flags"));
		// On a first run the flags object must be present and the crazy object absent.
		Assert.Null(GameObject.Find("crazy"));

		// Choosing Portuguese stores index 1 under Language, but main_menu is loaded only after
		// one more frame, hence the Host.Frame before the checks.
		Host.Click("SplashScreen_controller", "ChoosePortugueseLanguage");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashWithASavedLanguageGoesOnByItselfAfterFiveSeconds()
	{
		Game.Fresh();
		// Any saved value, here 0, counts as a chosen language and turns on the timed exit from
		// the splash.
		PlayerPrefs.SetInt("Language", 0);
		Host.LoadFirstScene();
		// At 4.9 seconds the splash is still loaded and at 5.2 in total it has gone, which pins
		// the automatic switch between those two times.
		Host.Run(4.9f);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuShowsBalanceLabelsAndButtonsAndEachPanelReturns()
	{
		Game.Fresh();
		// A saved balance of 1234 must appear unchanged in the crystal label.
		PlayerPrefs.SetInt("Player_Crystal_Account", 1234);
		Game.ToMenu(1);
		Assert.Equal("1234", Game.Text("PlayerCrystalCount"));
		Assert.Equal("PLACAR", Game.Text("mainmenu_button_stats"));
		// With a fresh save the gift clock reads 0:11, and the gift button stays absent while the
		// countdown runs.
		Assert.Equal("0:11", Game.Text("TimeToGiftClock"));
		Assert.Null(GameObject.Find("GiftButton"));
		Assert.True(Game.Shown("button FreeCrystalButton"));
		Assert.True(Game.Shown("button AdFreeButton"));

		// Each row names the method that opens a panel, the controller object whose first child
		// holds that panel, and, last, the method that closes it again.
		string[][] panels = {
			new[] { "ShowStats", "GuiMainMenuSTATSController", "MenuStatsPanel", "Hide" },
			new[] { "ShowStore", "GuiMainMenuSTOREController", "StorePanel", "Hide" },
			new[] { "ShowOptions", "GuiMainMenuOPTIONS_Controller", "MenuOptionsPanel", "Back_button" },
			new[] { "ShowFreeCrystals", "GuiMainMenuFREECRYSTALS_Controller", "MenuOptionsPanel", "Back_button" },
			new[] { "ShowMore", "GuiMainMenuMORE_Controller", "MorePanel", "Hide" },
		};
		// Opening a panel must activate the controller's first child and remove MainmenuPanel.
		// Closing must reverse both, so every panel is checked from and back to the same menu
		// state.
		foreach (string[] panel in panels)
		{
			Host.Click("GUI_MAINMENU_CONTROLLER", panel[0]);
			Assert.True(GameObject.Find(panel[1]).transform.GetChild(0).gameObject.activeSelf, panel[0]);
			Assert.Null(GameObject.Find("MainmenuPanel"));
			Host.Click(panel[1], panel[3]);
			Assert.False(GameObject.Find(panel[1]).transform.GetChild(0).gameObject.activeSelf, panel[3]);
			Assert.NotNull(GameObject.Find("MainmenuPanel"));
		}

		// PlayGame shows one of the tips for language 1 at once, and the fase scene loads only on
		// the next frame.
		Host.Click("GUI_MAINMENU_CONTROLLER", "PlayGame");
		Assert.Contains(Game.Text("TipText"), TipsIn(1));
		Host.Frame();
		Assert.Equal("fase", Application.loadedLevelName);
	}

	/// <summary>
	/// Collects every tip of one language by index, from 0 to GetTipCount minus one, so the shown
	/// tip can be matched against the whole set.
	/// </summary>
	static string[] TipsIn(int language)
	{
		string[] tips = new string[LanguageDraftManager.GetTipCount()];
		for (int i = 0; i < tips.Length; i++) tips[i] = LanguageDraftManager.GetTip(language, i);
		return tips;
	}

	[Fact]
	public void OptionsTogglesAreSavedAndTakeEffect()
	{
		Game.Fresh();
		Game.ToMenu();
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowOptions");
		// The log is cleared after the panel opens so that only the effects of the toggles are
		// checked.
		Host.Lines.Clear();

		// Toggles are saved as -1 for off and 0 for on. Turning music off pauses the menu music
		// and plays the disable sound, and turning it back on plays the music again.
		Host.ClickToggle("MUSIC_BUTTON_TOGGLE");
		Assert.Equal(-1, PlayerPrefs.GetInt("b_musicEnable"));
		Assert.True(Game.Said("audio MainMenu_AudioSource pauses"));
		Assert.True(Game.Said("audio GUI_DISABLE_AudioSource plays"));
		Host.ClickToggle("MUSIC_BUTTON_TOGGLE");
		Assert.Equal(0, PlayerPrefs.GetInt("b_musicEnable"));
		Assert.True(Game.Said("audio MainMenu_AudioSource plays"));

		Host.ClickToggle("SOUND_BUTTON_TOGGLE");
		Assert.Equal(-1, PlayerPrefs.GetInt("b_soundEnable"));
		// After closing and reopening options with sound off, no GUI audio line at all may be
		// logged.
		Host.Lines.Clear();
		Host.Click("GuiMainMenuOPTIONS_Controller", "Back_button");
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowOptions");
		Assert.Empty(Host.Lines.FindAll(line => line.StartsWith("audio GUI")));

		Host.ClickToggle("TUTORIAL_BUTTON_TOGGLE");
		Assert.Equal(-1, PlayerPrefs.GetInt("TUTORIAL_ENABLED"));
		// High graphics off selects quality level 1, and switching it back on selects level 2.
		Host.ClickToggle("GRAPHICS_BUTTON_TOGGLE");
		Assert.Equal(-1, PlayerPrefs.GetInt("BHighGraphicsEnable"));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Host.ClickToggle("GRAPHICS_BUTTON_TOGGLE");
		Assert.Equal(2, QualitySettings.GetQualityLevel());

		// Switching to Portuguese relabels the options title at once and turns the English toggle
		// off, so the language toggles behave as a group.
		Host.ClickToggle("portuguese_TOGGLE");
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal("OPÇÕES", Game.Text("mainmenu_options_title_options"));
		Assert.True(Game.Shown("toggle english_TOGGLE: off"));
	}

	[Fact]
	public void TutorialToggleIsSetSilentlyOnlyWhenItChanges()
	{
		Game.Fresh();
		// With the tutorial saved as off, the toggle already matches at menu start, so the silent
		// flag is never raised, either at start or when options open.
		PlayerPrefs.SetInt("TUTORIAL_ENABLED", -1);
		Game.ToMenu();
		GuiMainMenuOPTIONS_Controller options = Game.Find<GuiMainMenuOPTIONS_Controller>("GuiMainMenuOPTIONS_Controller");
		Assert.False(options.TUTORIAL_BUTTON_TOGGLE.isOn);
		Assert.False(options.TUTORIAL_BUTTON_silently);
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowOptions");
		Assert.False(options.TUTORIAL_BUTTON_silently);
		Host.Lines.Clear();
		// A real click afterwards turns the tutorial on, saved as 0, and must still play the
		// enable sound.
		Host.ClickToggle("TUTORIAL_BUTTON_TOGGLE");
		Assert.Equal(0, PlayerPrefs.GetInt("TUTORIAL_ENABLED"));
		Assert.True(Game.Said("audio GUI_ENABLE_AudioSource plays"));
	}

	[Fact]
	public void StatsShowTheSavedRecordsAndThePlatformViewsShowWhatWasReported()
	{
		Game.Fresh();
		// One crash on the hydrant path gives a single finished match, so its score becomes both
		// the best and the total score and the match count is 1.
		Game.ToMatch("path_hydrant");
		Game.Crash();
		int score = Game.Manager.totalScore_of_Match;
		// HideWithHourglass returns to the main menu on the next frame, where the stats panel
		// reads the saved records.
		Host.Click("GuiEndGameController", "HideWithHourglass");
		Host.Frame();
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowStats");
		Assert.Equal(score.ToString(), Game.Text("bestscoreText"));
		Assert.Equal(score.ToString(), Game.Text("totalscoreText"));
		Assert.Equal("1", Game.Text("matchesText"));

		Host.Click("GuiMainMenuSTATSController", "ShowLeaderBoard");
		// The leaderboard line must carry the score just reported under LEADERBOARD_ID_SCORE.
		Assert.Contains(Host.Lines, line => line.StartsWith("social leaderboards: ") && line.Contains("LEADERBOARD_ID_SCORE " + score));
		Host.Click("GuiMainMenuSTATSController", "ShowAchievements");
		Assert.True(Game.Said("social achievements: "));
	}

	[Fact]
	public void GameCenterButtonOpensThePlatformViewsAndTheMenuStays()
	{
		Game.Fresh();
		Game.ToMenu();
		// The platform views open on top of the menu, which stays in place.
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowGameCenter");
		Assert.True(Game.Said("social leaderboards: "));
		Assert.True(Game.Said("social achievements: "));
		Assert.NotNull(GameObject.Find("MainmenuPanel"));
	}

	[Fact]
	public void AWatchedAdGrantsTheFreeCrystalsAndTheMenuShowsThem()
	{
		Game.Fresh();
		Game.ToMenu();
		// The panel offers 5000 crystals, and they are credited only once the ad result arrives on
		// the next frame.
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowFreeCrystals");
		Assert.Equal("5000", Game.Text("crystal_amount"));
		Host.Click("GuiMainMenuFREECRYSTALS_Controller", "HideWithGetFreeCrystals");
		Host.Frame();
		Assert.True(Game.Said("ad shown"));
		Assert.Equal(5000, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal("5000", Game.Text("PlayerCrystalCount"));
	}

	[Fact]
	public void ASkippedOrFailedAdGrantsNothing()
	{
		Game.Fresh();
		Game.ToMenu();
		AdsManager ads = Game.Find<AdsManager>("adsManager");
		// Calling AdsFinish directly feeds the skipped and failed results without showing an ad,
		// and neither changes the balance of 0.
		ads.AdsFinish(ShowResult.Skipped);
		ads.AdsFinish(ShowResult.Failed);
		Assert.Equal(0, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal("0", Game.Text("PlayerCrystalCount"));
	}

	[Fact]
	public void TimePlayedEarnsTheGiftWhichAddsCrystalsAndStartsTheCountAgain()
	{
		Game.Fresh();
		Game.ToMenu();
		// Shortening the gift interval to 3 seconds lets one 3.5-second match earn the gift.
		Game.Find<GiftManager>("giftManager").TimePlayedForGift = 3;
		Game.ToMatch("path_plain");
		Host.Run(3.5f);
		Game.Manager.SetGameOver();
		// The end screen becomes usable only about 3 seconds after game over, so 3.1 seconds are
		// run before it is closed.
		Host.Run(3.1f);
		Host.Click("GuiEndGameController", "HideWithHourglass");
		Host.Run(0.1f);
		Assert.True(Game.Shown("button GiftButton"));
		Assert.Null(GameObject.Find("TimeToGiftButton"));

		// The gift adds 1000 to the balance read here and restarts the count, and with the
		// shortened interval the clock reads 0:01.
		int crystals = PlayerPrefs.GetInt("Player_Crystal_Account");
		Host.Click("GUI_MAINMENU_CONTROLLER", "GetGiftCrystals");
		Host.Frame();
		Assert.Equal(crystals + 1000, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal((crystals + 1000).ToString(), Game.Text("PlayerCrystalCount"));
		Assert.True(Game.Shown("button TimeToGiftButton"));
		Assert.Equal("0:01", Game.Text("TimeToGiftClock"));
	}

	[Fact]
	public void GiftIsNotGivenBeforeItIsDue()
	{
		Game.Fresh();
		Game.ToMenu();
		// GetGift called before the interval has been played leaves the balance at 0.
		Game.Find<GiftManager>("giftManager").GetGift();
		Assert.Equal(0, PlayerPrefs.GetInt("Player_Crystal_Account"));
	}

	[Fact]
	public void EachMoreLinkPlaysTheButtonSoundAndOpensItsAddress()
	{
		Game.Fresh();
		Game.ToMenu();
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowMore");
		// Every link must play only the button sound and log exactly one opened http address.
		foreach (string link in new[] { "GoToBLLUBY", "GoToBLLUBYARCADE", "GoToPRIVANIXWWW", "GoToPRIVANIXAPPSTORE", "GoToENERGIZEDDICE" })
		{
			Host.Lines.Clear();
			Host.Click("GuiMainMenuMORE_Controller", link);
			Assert.Equal(new[] { "audio GUI_BUTTON_AudioSource plays" }, Host.Lines.FindAll(line => line.StartsWith("audio")));
			Assert.Single(Host.Lines.FindAll(line => line.StartsWith("open url http")));
		}
	}

	[Fact]
	public void GraphicsChoiceIsSavedAndTheDebugOverlayListsLoggedErrors()
	{
		Game.Fresh();
		Game.ToMenu();
		GraphicsManager graphics = Game.Find<GraphicsManager>("GRAPHICSMANAGER");
		// High graphics is on by default and corresponds to quality level 2.
		Assert.True(graphics.BHighGraphicsEnable);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		graphics.DisableHighGraphics();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		// Across Host.Reset, the saved -1 from DisableHighGraphics must still be present.
		Host.Reset();
		Assert.Equal(-1, PlayerPrefs.GetInt("BHighGraphicsEnable"));

		Game.Fresh();
		Game.ToMenu();
		graphics = Game.Find<GraphicsManager>("GRAPHICSMANAGER");
		// Disabling and re-enabling the component runs Unity's disable and enable handlers again,
		// this time with isDebug already set, before the error is logged.
		graphics.isDebug = true;
		graphics.enabled = false;
		graphics.enabled = true;
		Debug.LogError("boom");
		Host.Frame();
		// The overlay shows an ERRORS heading and lists each logged message between dashes.
		Assert.True(Game.Shown("label ERRORS:"));
		Assert.True(Game.Shown("label - boom-"));
	}
}
