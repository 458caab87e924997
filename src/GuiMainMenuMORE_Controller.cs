/*
 * Shows the More panel. Each of its buttons plays a click sound and opens one of the fixed store
 * or web addresses held in the string fields through Application.OpenURL. Hide closes the panel
 * and goes back to the main menu through Return, which rebuilds the main menu state.
 */
using UnityEngine;

public class GuiMainMenuMORE_Controller : MonoBehaviour {
	
	public GameObject MorePanel;
	public GuiMainMenuController theGuiMainMenuController;
	public SOUNDMANAGER theSOUNDMANAGER;
	
	/// <summary>
	/// The addresses are plain fields, so each link can be edited here. OpenURL hands them to the
	/// platform, which opens them in a browser or store app.
	/// </summary>
	string BLLUBY_IPAD_APPSTORE = "http://itunes.apple.com/us/app/blluby-exclusive/id441147105?mt=8";
	string BLLUBY_IPPHONE_APPSTORE = "http://itunes.apple.com/us/app/blluby-game/id427714117?mt=8";
	
	string BLLUBY_ARCADE_APPSTORE = "http://itunes.apple.com/us/app/blluby-arcade/id451080107?mt=8";
	
	string PRIVANIX_APPSTORE = "http://itunes.apple.com/us/artist/example-developer/id000000000";
	string PRIVANIX_WWW = "http://www.developer.example";
	
	string ENERGIZED_DICE_APPSTORE = "http://itunes.apple.com/us/app/energized-dice/id428138345?mt=8";
	string ENERGIZED_DICE_PLAYSTORE = "https://play.google.com/store/apps/details?id=net.example.dice";
	
	
	void Awake(){
		this.theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
	}
	
	public void Show() {
		
		this.MorePanel.SetActive(true);
		gameObject.BroadcastMessage ("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Hide() {
		this.theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		this.MorePanel.SetActive(false);
		this.theGuiMainMenuController.Return();
	}
	
	
	/// <summary>
	/// Each GoTo method plays the click before OpenURL, because opening the link can send the app
	/// to the background.
	/// </summary>
	public void GoToBLLUBY(){
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Application.OpenURL(BLLUBY_IPPHONE_APPSTORE);
	}
	
	public void GoToBLLUBYARCADE(){
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Application.OpenURL(BLLUBY_ARCADE_APPSTORE);
	}
	
	public void GoToPRIVANIXWWW(){
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Application.OpenURL(PRIVANIX_WWW);
	}
	public void GoToPRIVANIXAPPSTORE(){
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Application.OpenURL(PRIVANIX_APPSTORE);
	}
	public void GoToENERGIZEDDICE(){
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Application.OpenURL(ENERGIZED_DICE_PLAYSTORE);
	}
	
}
