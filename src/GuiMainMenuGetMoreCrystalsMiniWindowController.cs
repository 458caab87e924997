/*
 * Controls a small prompt window inside the store. Hide closes it and reopens the store screen,
 * while HideWithStoreGetMoreCrystals closes it and opens the get-more-crystals screen instead.
 * Neither path goes back to the main menu directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiMainMenuGetMoreCrystalsMiniWindowController : MonoBehaviour {
	
	public GameObject Panel; //primario
	public SOUNDMANAGER theSOUNDMANAGER;
	public GuiMainMenuSTOREController theGuiMainMenuSTOREController;
	public GuiMainMenuSTORE_GETMORECRYSTAL_Controller theGuiMainMenuSTORE_GETMORECRYSTAL_Controller;

	void Awake(){
		this.theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
	}

	public void Show() {
		
		this.Panel.SetActive(true);
		gameObject.BroadcastMessage ("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Hide() {
		this.theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		this.Panel.SetActive(false);
		this.theGuiMainMenuSTOREController.Show();
	}

	/// <summary>
	/// The forward click plays here instead of the back sound, because this path moves on to
	/// another screen.
	/// </summary>
	public void HideWithStoreGetMoreCrystals(){
		
		this.Panel.SetActive(false);
		this.theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		this.theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.Show();
	}
}
