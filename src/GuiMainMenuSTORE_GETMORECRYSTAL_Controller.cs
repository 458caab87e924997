/*
 * Shows the crystal-pack page: the player's balance, four pack sizes taken from LoaderManager, and
 * buttons that start a purchase through Soomla's StoreInventory. Awake copies the pack sizes once,
 * finds the sound and challenge managers by name, then calls Configure to fill the labels; Show
 * runs Configure again each time the panel opens. The buy handlers only request the purchase, and
 * nothing shown here adds crystals to the balance.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;


public class GuiMainMenuSTORE_GETMORECRYSTAL_Controller : MonoBehaviour
{
	//GLOBAL
	public GameObject Panel;
	public GuiMainMenuSTOREController theGuiMainMenuSTOREController;
	public ChallengeController theChallengeController;
	
	//SOUND
	public SOUNDMANAGER theSOUNDMANAGER;
	
	public bool buying;
	
	//CONTROLLER
	public Text PlayerCrystal_Count_GUIText; 
	
	public Text BUY_1099_Count_GUIText;
	public Text BUY_999_Count_GUIText;
	
	public Text BUY_499_Count_GUIText;
	public Text BUY_099_Count_GUIText;
	
	public int Player_CrystalAccount;
	
	public int Crystals_1099_Count;
	public int Crystals_999_Count;
	public int Crystals_499_Count;
	public int Crystals_099_Count;
	
	

	void Awake(){
		GetGameCurrencies();
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
		
		theChallengeController = GameObject.Find("CHALLENGEMANAGER").GetComponent<ChallengeController>();
		
		Configure();
	}
	
	
	/// <summary>
	/// The pack sizes are static LoaderManager values copied only here, from Awake; Configure and
	/// RefreshMenu display these copies.
	/// </summary>
	public void GetGameCurrencies(){
		
		Crystals_1099_Count = LoaderManager.CRYSTAL_QTDE_1099;
		Crystals_999_Count = LoaderManager.CRYSTAL_QTDE_999;
		Crystals_499_Count = LoaderManager.CRYSTAL_QTDE_499;
		Crystals_099_Count = LoaderManager.CRYSTAL_QTDE_099;
		
	}
	
	/// <summary>
	/// Reads the balance from PlayerPrefs, where a missing key gives 0, so the label matches
	/// whatever the other store pages last saved.
	/// </summary>
	private void Configure(){
		
		Player_CrystalAccount = PlayerPrefs.GetInt("Player_Crystal_Account");
		PlayerCrystal_Count_GUIText.text = Player_CrystalAccount.ToString();
	
		BUY_1099_Count_GUIText.text = Crystals_1099_Count.ToString();
		BUY_999_Count_GUIText.text = Crystals_999_Count.ToString();
		BUY_499_Count_GUIText.text = Crystals_499_Count.ToString();
		BUY_099_Count_GUIText.text = Crystals_099_Count.ToString();
		
		buying = false;
		
	}
	
	
	/// <summary>
	/// Reopens the panel through Show, which re-reads the balance, then sets the same labels again
	/// and plays the buying sound.
	/// </summary>
	public void RefreshMenu(){
		
		Show();
		
		Player_CrystalAccount = PlayerPrefs.GetInt("Player_Crystal_Account");
		PlayerCrystal_Count_GUIText.text = Player_CrystalAccount.ToString();
	
		BUY_1099_Count_GUIText.text = Crystals_1099_Count.ToString();
		BUY_999_Count_GUIText.text = Crystals_999_Count.ToString();
		BUY_499_Count_GUIText.text = Crystals_499_Count.ToString();
		BUY_099_Count_GUIText.text = Crystals_099_Count.ToString();
		
		buying = false;
		
		theSOUNDMANAGER.PlayGUI_BYING_BUTTON_AudioSource();
	}
	
	
	
	
	public void Show(){
		Configure ();
		Panel.SetActive(true);
		gameObject.BroadcastMessage("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
		
	}
	
	
	/// <summary>
	/// Returns to the upgrade store, whose Show re-reads PlayerPrefs so any new balance appears
	/// there.
	/// </summary>
	public void Hide(){
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		Panel.SetActive(false);
		theGuiMainMenuSTOREController.Show();
	}
	
	
	/// <summary>
	/// Only plays the back sound; the panel stays open.
	/// </summary>
	public void GoBackground(){
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
	}
	
	
	
	/// <summary>
	/// The same id string is passed as both arguments to StoreInventory.BuyItem. The balance shown
	/// here changes only when Configure or RefreshMenu re-reads it.
	/// </summary>
	public void BUY_1099_Crystals(){
		GoBackground();
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		StoreInventory.BuyItem("crystals_200000", "crystals_200000");
		
		GoBackground();
	}
	
	
	public void BUY_999_Crystals(){
		GoBackground();
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		StoreInventory.BuyItem("80000_crystals", "80000_crystals");
	}
	
	
	public void BUY_499_Crystals(){
		GoBackground();
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		StoreInventory.BuyItem("25000_crystals", "25000_crystals");
	}
	
	
	public void BUY_099_Crystals(){
		GoBackground();
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		StoreInventory.BuyItem("3000_crystals", "3000_crystals");
	}
	
	
	//UPDATE
	void Update () {
	
	}
}
