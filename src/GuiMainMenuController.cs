/*
 * Drives the main menu panel. On startup it finds the shared sound, language, ads and gift
 * managers by scene object name, starts the menu music and shows the panel. Every frame it
 * switches between the gift button and a countdown clock, according to the gift manager. Each Show
 * method for a sub-screen first hides this panel, and the sub-controller's Hide calls Return,
 * which runs Show again to refresh the crystal count, the monetization buttons and the language
 * text. PlayGame instead hides the panel behind a tip panel and loads the game scene.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


public class GuiMainMenuController : MonoBehaviour {
	
	[Header("CORE REFERENCIES")]
	LanguageManager Language;
	public SOUNDMANAGER theSOUNDMANAGER;
	public GiftManager TheGiftManager;
	public AdsManager AdsManager;
	
	[Header("GUI")]
	public GameObject MainmenuPanel;
	public GuiMainMenuSTATSController theGuiMainMenuSTATSController;
	public GuiMainMenuSTOREController theGuiMainMenuSTOREController;
	public GuiMainMenuOPTIONS_Controller theGuiMainMenuOPTIONS_Controller;
	public GuiMainMenuFREECRYSTALS_Controller theGuiMainMenuFREECRYSTALS_Controller;
	public GuiMainMenuMORE_Controller theGuiMainMenuMORE_Controller;
	public MeshRenderer mainmenu_plane_renderer;	
	
	[Header("INTERNAL REFERENCIES")]
	public Text PlayerCrystalCount;
	public GameObject TipPanel;
	public Text TipText;
	public GameObject FreeCrystalButton;
	public GameObject GiftButton;
	public GameObject TimeToGiftButton;
	public Text TimeToGiftClock;
	public Animation GiftGivenAnimation;
	public Animation CrystalAnimation;
	public GameObject AdFreeButton;

	/// <summary>
	/// The lookups run in Awake so that Start, Update and the button handlers can rely on the
	/// managers. If a named object is missing, GameObject.Find returns null and the GetComponent
	/// call throws here. The gift animation stays hidden until a gift is claimed.
	/// </summary>
	void Awake(){
		
		this.Language = GameObject.Find("Language").GetComponent<LanguageManager>();
		this.theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
		this.AdsManager = GameObject.Find("adsManager").GetComponent<AdsManager>();
		this.TheGiftManager = GameObject.Find("giftManager").GetComponent<GiftManager>();
		this.GiftGivenAnimation.gameObject.SetActive(false);
		
	}

	void Start () {
		this.theSOUNDMANAGER.PlayMainMenu_Sound();
		Show();
	}
	
	void Update () {
		if(this.TheGiftManager.GetHasGift ()){
			this.GiftButton.SetActive(true);
			this.TimeToGiftButton.SetActive(false);
		} else {
			this.GiftButton.SetActive(false);
			this.TimeToGiftButton.SetActive(true);
			
			TimeSpan timeToGift = this.TheGiftManager.RemainingTimeToGift;
			// One minute is added so the clock rounds up. For example, 0h 4m 30s remaining becomes
			// 0h 5m 30s and shows as 0:05, and 30 seconds remaining shows as 0:01 instead of 0:00.
			timeToGift = timeToGift + new TimeSpan(0,0,1,0);
			this.TimeToGiftClock.text = timeToGift.Hours.ToString("0")+":"+timeToGift.Minutes.ToString("00");
		}
	}

	public void GetAdFree(){
		Debug.Log("GetAdFree()");
		this.AdsManager.RemoveAds();
	}

	public void RemoveAdFreeButton (){
		Debug.Log("RemoveAdFreeButton()");
		this.AdFreeButton.SetActive(false);
	}

	#region FREECRYSTAL

	public void GetFreeCrystals (){
		Debug.Log("GetFreeCrystals()");
		this.AdsManager.Show();
	}
	#endregion

	#region GIFT

	/// <summary>
	/// The gift is claimed before the animation runs, so the count that AnimateGetGift reads from
	/// the Player_Crystal_Account preference is taken after the claim.
	/// </summary>
	public void GetGiftCrystals (){
		this.TheGiftManager.GetGift();
		this.AnimateGetGift();
	}

	public void AnimateGetGift(){
		if(!this.GiftGivenAnimation.gameObject.activeSelf){
			this.GiftGivenAnimation.gameObject.SetActive(true);
		}
		this.GiftGivenAnimation.gameObject.SetActive(true);	
		this.theSOUNDMANAGER.PlayGUI_BYING_BUTTON_AudioSource();
		this.GiftGivenAnimation.Play();
		this.PlayerCrystalCount.text = PlayerPrefs.GetInt("Player_Crystal_Account").ToString();
		this.CrystalAnimation.Play();
	}
	#endregion

	#region MONETIZED

	/// <summary>
	/// Show calls this. The gift button is turned off here, but Update sets it again from the gift
	/// manager on the next frame. The ad-free button is hidden only when AdFree equals 1.
	/// </summary>
	public void ShowMonetizationButtons(){
		if(this.TheGiftManager.HasFreeCrystal ()){
			this.FreeCrystalButton.SetActive(true);
		} else {
			this.FreeCrystalButton.SetActive(false);
		}
		this.GiftButton.SetActive(false);
		if(AdsManager.AdFree==1){
			this.AdFreeButton.SetActive(false);
		} else {
			this.AdFreeButton.SetActive(true);
		}
	}

	#endregion


	#region SHOW_HIDE
	public void ShowGameCenter(){
		// This looks up the leaderboard manager by name on every call instead of caching it in
		// Awake.
		GAMECENTERMANAGER theGAMECENTERMANAGER = GameObject.Find("GAMECENTERMANAGER").GetComponent<GAMECENTERMANAGER>();
		theGAMECENTERMANAGER.ShowLeaderBoard();
		theGAMECENTERMANAGER.ShowAchievements();
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	public void ShowOptions(){
		Hide();
		this.theGuiMainMenuOPTIONS_Controller.Show();
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	public void ShowFreeCrystals(){
		
		Hide();
		this.theGuiMainMenuFREECRYSTALS_Controller.Show();
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	public void ShowMore(){
		Hide();
		this.theGuiMainMenuMORE_Controller.Show();
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	public void ShowStats(){
		Hide();
		this.theGuiMainMenuSTATSController.Show();
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	public void ShowStore(){
		Hide();
		this.theGuiMainMenuSTOREController.Show();
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
	}
	
	/// <summary>
	/// The tip panel is shown and the menu music is stopped before the scene named fase is loaded.
	/// </summary>
	public void PlayGame(){
		HideWithTIP();
		this.theSOUNDMANAGER.StopMainMenu_Sound();
		this.theSOUNDMANAGER.Play_ENDING_MAINMENU_AudioSource();
		Application.LoadLevel("fase");
	}
	
	public void Hide() {
		this.MainmenuPanel.SetActive(false);
	}
	
	
	/// <summary>
	/// This fetches the language manager again if the field is null, then fills the tip text. The
	/// broadcast omits DontRequireReceiver, so Unity logs an error if no object under the tip panel
	/// handles ConfigureLanguage.
	/// </summary>
	public void HideWithTIP(){
		Hide();
		if(this.Language == null){
			this.Language = GameObject.Find("Language").GetComponent<LanguageManager>();
		}
		this.TipText.text = this.Language.GetTip();
		this.TipPanel.SetActive(true);
		this.TipPanel.BroadcastMessage ("ConfigureLanguage");
	}
	
	/// <summary>
	/// Restores the shared menu state. It hides the tip panel left by HideWithTIP and refreshes the
	/// buttons. It also refreshes the crystal count from the Player_Crystal_Account preference,
	/// which reads 0 if unset, and lets the children re-apply the language text.
	/// </summary>
	public void Show () {
		this.MainmenuPanel.SetActive(true);
		this.TipPanel.SetActive(false);
		ShowMonetizationButtons();
		this.PlayerCrystalCount.text = PlayerPrefs.GetInt("Player_Crystal_Account").ToString();
		gameObject.BroadcastMessage ("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}

	public void Return () {
		this.Show();
	}
	#endregion
}
