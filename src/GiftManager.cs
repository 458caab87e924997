using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Crystals given for free: a gift once enough time was played in matches, and a reward for a
/// watched ad. Time played and the crystal account live in PlayerPrefs.
/// </summary>
public class GiftManager : MonoBehaviour
{
	public int GiftCrystalsAmount = 1000;
	public int FreeCrystalsAmountForWatchedMovie = 5000;
	/// <summary>
	/// Seconds of play in matches that earn one gift.
	/// </summary>
	public float TimePlayedForGift = 600.0f;

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Adds the match's playing time, GameManagerController.gameTime, to the saved total.
	/// </summary>
	public void AddTimePlayed()
	{
		GameManagerController theGameManagerController = GameObject.Find("GAMEMANAGER").GetComponent<GameManagerController>();
		PlayerPrefs.SetFloat("Gift_TimePlayed", PlayerPrefs.GetFloat("Gift_TimePlayed") + theGameManagerController.gameTime);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The playing time still needed for the gift, never below zero.
	/// </summary>
	public TimeSpan RemainingTimeToGift
	{
		get { return TimeSpan.FromSeconds(Mathf.Max(0.0f, TimePlayedForGift - PlayerPrefs.GetFloat("Gift_TimePlayed"))); }
	}

	public bool GetHasGift()
	{
		return RemainingTimeToGift == TimeSpan.Zero;
	}

	/// <summary>
	/// Adds the gift's crystals to the account and starts the count again; does nothing before the
	/// gift is due.
	/// </summary>
	public void GetGift()
	{
		if(!GetHasGift())
		{
			return;
		}
		PlayerPrefs.SetInt("Player_Crystal_Account", PlayerPrefs.GetInt("Player_Crystal_Account") + GiftCrystalsAmount);
		PlayerPrefs.SetFloat("Gift_TimePlayed", 0.0f);
		PlayerPrefs.Save();
	}

	public bool HasFreeCrystal()
	{
		return Advertisement.isReady();
	}

	/// <summary>
	/// 1 is a watched ad and adds the reward; -1 (skipped) and 0 (failed) give nothing. The main
	/// menu, when it is loaded, shows the new balance.
	/// </summary>
	public void GiveFreeCrystalToPlayer(int _result)
	{
		if(_result != 1)
		{
			return;
		}
		PlayerPrefs.SetInt("Player_Crystal_Account", PlayerPrefs.GetInt("Player_Crystal_Account") + FreeCrystalsAmountForWatchedMovie);
		PlayerPrefs.Save();

		GameObject theMainMenu = GameObject.Find("GUI_MAINMENU_CONTROLLER");
		if(theMainMenu)
		{
			theMainMenu.GetComponent<GuiMainMenuController>().AnimateGetGift();
		}
	}
}
