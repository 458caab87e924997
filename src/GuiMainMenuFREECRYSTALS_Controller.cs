/*
 * Shows the free-crystals panel with the crystal reward read from the gift manager. Both closing
 * paths hide the panel and hand control back to the main menu through Return, and
 * HideWithGetFreeCrystals then asks the main menu to show an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiMainMenuFREECRYSTALS_Controller : MonoBehaviour {
	
	public GameObject MenuOptionsPanel;
	public GuiMainMenuController theGuiMainMenuController;
	public SOUNDMANAGER theSOUNDMANAGER;
	public GiftManager theGiftManager;
	public Text crystal_amount;

	void Awake(){
		this.theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		this.theGiftManager = GameObject.Find("giftManager").GetComponent<GiftManager>();
	}
	
	void Start () {
		this.ConfigMenuFreeCrystals();
	}
	
	/// <summary>
	/// Start calls this and so does every Show, so the displayed amount follows later changes in
	/// the gift manager.
	/// </summary>
	public void ConfigMenuFreeCrystals(){
		this.crystal_amount.text = this.theGiftManager.FreeCrystalsAmountForWatchedMovie.ToString();
	}
	
	public void Show() {
		this.ConfigMenuFreeCrystals();
		this.MenuOptionsPanel.SetActive(true);
		gameObject.BroadcastMessage ("ConfigureLanguage");
	}
	
	public void HideWithGetFreeCrystals(){
		Hide();
		this.theGuiMainMenuController.GetFreeCrystals();
	}
	
	public void Hide() {
		this.theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		this.MenuOptionsPanel.SetActive(false);
		this.theGuiMainMenuController.Return();
	}
	
	
	
	public void Back_button(){
		this.theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		this.Hide();
	}
}
