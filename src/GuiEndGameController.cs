/*
 * Shows the end-of-match panel. Show copies the score, crystals and distance from the game manager
 * and starts a 3-second countdown. When it ends, Update opens the panel and may show an
 * interstitial ad, spaced out by a counter kept in PlayerPrefs. Hide restarts the match, while
 * HideWithHourglass loads the main menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
public class GuiEndGameController : MonoBehaviour 
{
	public GuiController theGuiController;
	public GameManagerController theGameManagerController;
	public SOUNDMANAGER theSOUNDMANAGER;

	public GameObject Panel;

	public GameObject hourGlass;

	public Text scoreText;
	public Text crystalsText;
	public Text distanceText;

	bool showUp = false;
	float timeToShowUp = 0.0f;


	private void Start()
	{
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
	}

	public void Show()
	{
		scoreText.text =	""+theGameManagerController.totalScore_of_Match;
		crystalsText.text = ""+theGameManagerController.totalCrystals_of_Match;
		distanceText.text = "" + theGameManagerController.totalDistance_of_Match;
		showUp = true;
		timeToShowUp = 3.0f;

	}

	public int _intersTiTialCount = 0;
	/// <summary>
	/// When adfree is 1, no ad is shown. A missing counter starts at 3, and each call decrements
	/// and saves it, so 3→2→1→0 returns false three times and the fourth call returns true. The
	/// counter is then reset with an int Random.Range(1,3), which gives 1 or 2, so later ads come
	/// every second or third call.
	/// </summary>
	public bool ShouldShowIntersTiTial()
	{
        if (PlayerPrefs.GetInt("adfree", 0) == 1) return false;

		if(PlayerPrefs.HasKey("_intersTiTialCount")){
			_intersTiTialCount = PlayerPrefs.GetInt("_intersTiTialCount");
		}
		else{
			_intersTiTialCount = 3;
		}

        if(_intersTiTialCount < 1){
			_intersTiTialCount = UnityEngine.Random.Range(1,3);
			PlayerPrefs.SetInt("_intersTiTialCount",_intersTiTialCount);
			PlayerPrefs.Save();
			return true;
		}
		else{
			_intersTiTialCount--;
			PlayerPrefs.SetInt("_intersTiTialCount",_intersTiTialCount);
			PlayerPrefs.Save();
			return false;
		}
	}

	
	public void ShowIntertitialAd()
	{
		if(!ShouldShowIntersTiTial()){
			return;
		}
		else{
			AdsManager theAdsManager = GameObject.Find("adsManager").GetComponent<AdsManager>();
			theAdsManager.ShowInterstitial();
		}
	}

	void Update()
	{
		if(showUp == false) return;

		// Counts down in real frame time; the panel opens on the first frame after the timer
		// reaches zero or below.
		if(timeToShowUp > 0.0f)
		{
			timeToShowUp -= Time.deltaTime;
		}
		else
		{
			// Clearing showUp first makes the panel and ad check run only once per Show.
			showUp = false;
			Panel.SetActive(true);
			ShowIntertitialAd();
		}
	}

	public void Hide()
	{
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Panel.SetActive(false);
		theGameManagerController.RestartMatch();
	}

	public void HideWithHourglass()
	{
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Panel.SetActive(false);
		hourGlass.SetActive(true);
		Application.LoadLevel("main_menu");
	}
}
