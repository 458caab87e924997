/*
 * Checks the store pages, crystal packs and the ad-free purchase through the main menu, mostly
 * entering through ToStore with a chosen balance. StoreInventory answers unpaid unless
 * TestAnswersPaid is set, and the tests check that unpaid buys leave balances and flags unchanged.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 to 8: upgrades, consumables, crystal packs and removing ads.</summary>
public class StoreTests
{
	/// <summary>
	/// Starts a fresh save with the given balance and opens the store from the menu.
	/// </summary>
	static void ToStore(int crystals)
	{
		Game.Fresh();
		PlayerPrefs.SetInt("Player_Crystal_Account", crystals);
		Game.ToMenu();
		Host.Click("GUI_MAINMENU_CONTROLLER", "ShowStore");
	}

	[Fact]
	public void AnUpgradeSpendsItsPriceAndShowsTheNextLevelAndPrice()
	{
		// The first magnet upgrade costs 500, taking 600 to 100, and then shows 3X with 5000 as
		// the next price.
		ToStore(600);
		Host.Click("GuiMainMenuSTOREController", "MagnetUpgrade");
		Assert.Equal(1, PlayerPrefs.GetInt("Player_MAGNET_Level"));
		Assert.Equal(100, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal("3X", Game.Text("Magnet_Count_Text"));
		Assert.Equal("5000", Game.Text("Magnet_Price_Text"));
		Assert.Equal("100", Game.Text("PlayerCrystal_Count_Text"));

		// With only 100 left the second upgrade is refused. The level stays 1, the store closes
		// and a window offering more crystals appears.
		Host.Click("GuiMainMenuSTOREController", "MagnetUpgrade");
		Assert.Equal(1, PlayerPrefs.GetInt("Player_MAGNET_Level"));
		Assert.Null(GameObject.Find("StorePanel"));
		Assert.True(Game.Shown("text general_button_morecrystals: get more crystals"));
		Host.Click("GuiMainMenuGetMoreCrystalsMiniWindowController", "HideWithStoreGetMoreCrystals");
		Assert.True(Game.Shown("button BUY_099_Button"));
	}

	[Fact]
	public void TheFourthUpgradeShowsMaxAndHidesTheButton()
	{
		// Four ghost upgrades use up exactly 40000 and reach level 4, where MAX replaces both the
		// button and the count.
		ToStore(40000);
		for (int i = 0; i < 4; i++) Host.Click("GuiMainMenuSTOREController", "GHOSTUpgrade");
		Assert.Equal(4, PlayerPrefs.GetInt("Player_GHOST_Level"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.True(Game.Shown("text GHOST_MAX_Text: MAX"));
		Assert.False(Game.Shown("button GhostButton"));
		Assert.False(Game.Shown("text GHOST_Count_Text: 6X"));
	}

	[Fact]
	public void BoughtConsumablesShowAndAppearAsButtonsInTheNextMatchWhereEachUseSpendsOne()
	{
		ToStore(10000);
		// Page two sells consumables, and one magnet plus one ghost take the balance from 10000 to
		// 4000.
		Host.Click("GuiMainMenuSTOREController", "HideWithSTORE_PAGE02");
		Host.Click("GuiMainMenuSTORE_PAGE02_Controller", "MagnetUpgrade");
		Host.Click("GuiMainMenuSTORE_PAGE02_Controller", "GHOSTUpgrade");
		Assert.Equal("1X", Game.Text("Magnet_Count_GUIText"));
		Assert.Equal("1X", Game.Text("GHOST_Count_GUIText"));
		Assert.Equal("4000", Game.Text("PlayerCrystal_Count_GUIText"));
		// The rocket costs more than the 4000 left, so none is bought, page two closes and the
		// get-more-crystals button shows.
		Host.Click("GuiMainMenuSTORE_PAGE02_Controller", "RocketBoostUpgrade");
		Assert.Equal(0, PlayerPrefs.GetInt("Player_ROCKETBOOST_Consumable_Count"));
		Assert.False(Game.Find<GuiMainMenuSTORE_PAGE02_Controller>("GuiMainMenuSTORE_PAGE02_Controller").Panel.activeSelf);
		Assert.True(Game.Shown("button GetMoreCrystalsButton"));

		Game.ToMatch("path_plain");
		// Only bought consumables get buttons in the match, and using the single ghost removes its
		// button.
		Assert.True(Game.Shown("button POWERUP_MAGNET_Button"));
		Assert.True(Game.Shown("button POWERUP_GHOST_Button"));
		Assert.False(Game.Shown("button POWERUP_ROCKET_Button"));
		Host.Click("GUI_BALLS", "UseGhost");
		Assert.True(Game.Sphere.is_GHOST);
		Assert.Equal(0, PlayerPrefs.GetInt("Player_GHOST_Consumable_Count"));
		Assert.Null(GameObject.Find("POWERUP_GHOST_Button"));
	}

	[Fact]
	public void AnUnpaidCrystalPackIsCancelledAndThePageRefreshes()
	{
		ToStore(10);
		Host.Click("GuiMainMenuSTOREController", "HideWithSTOREGetMoreCrystals");
		Host.Lines.Clear();
		Host.Click("GUI_GETMORECRYSTALS", "BUY_099_Crystals");
		// An unpaid answer for the pack keeps the balance at 10, yet the buying sound still plays.
		Assert.True(Game.Said("store buy 3000_crystals: unpaid"));
		Assert.True(Game.Said("audio GUI_BUYING_BUTTON_AudioSource plays"));
		Assert.Equal(10, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal("10", Game.Text("PlayerCrystal_Count_GUIText"));
	}

	[Fact]
	public void APaidCrystalPackAddsItsCrystalsAndReportsItsAchievement()
	{
		ToStore(10);
		Host.Click("GuiMainMenuSTOREController", "HideWithSTOREGetMoreCrystals");
		StoreInventory.TestAnswersPaid = true;
		Host.Click("GUI_GETMORECRYSTALS", "BUY_499_Crystals");
		// The paid 499 pack adds 25000, giving 25010, completes the 25K achievement at 100 and
		// saves buy25kcrystals as 1.
		Assert.Equal(25010, PlayerPrefs.GetInt("Player_Crystal_Account"));
		Assert.Equal("25010", Game.Text("PlayerCrystal_Count_GUIText"));
		Assert.Equal(100.0, Social.Achievements["ACHIEVEMENT_ID_BUY_25K"]);
		Assert.Equal(1, PlayerPrefs.GetInt("buy25kcrystals"));
	}

	[Fact]
	public void RemoveAdsUnpaidChangesNothingAndPaidSavesAdFreeAndEndsInterstitials()
	{
		Game.Fresh();
		Game.ToMenu();
		Host.Click("GUI_MAINMENU_CONTROLLER", "GetAdFree");
		// An unpaid ad-free purchase keeps adfree at 0 and leaves the button shown.
		Assert.True(Game.Said("store buy adfree: unpaid"));
		Assert.Equal(0, PlayerPrefs.GetInt("adfree"));
		Assert.True(Game.Shown("button AdFreeButton"));

		StoreInventory.TestAnswersPaid = true;
		Host.Click("GUI_MAINMENU_CONTROLLER", "GetAdFree");
		// A paid purchase saves 1 and sets AdsManager.AdFree, so a new end screen never asks for
		// an interstitial, even past the fourth end.
		Assert.Equal(1, PlayerPrefs.GetInt("adfree"));
		Assert.Equal(1, AdsManager.AdFree);
		Assert.Null(GameObject.Find("AdFreeButton"));
		GuiEndGameController end = new GameObject("end").AddComponent<GuiEndGameController>();
		for (int i = 0; i < 6; i++) Assert.False(end.ShouldShowIntersTiTial());
	}
}
