/*
 * Shows the second store page, where crystals buy consumable ghost, rocket boost and magnet
 * power-up counts rather than upgrade levels. GetPlayerStats reads the three owned counts and the
 * balance from PlayerPrefs and shows prices held in static LoaderManager fields. Each buy handler
 * compares the cached balance with the current LoaderManager price. It then either opens the
 * get-more-crystals mini window, or debits, adds one to the count, saves and calls GetPlayerStats
 * again. Hide returns to the main store page, whose Show reads the balance afresh, so crystals
 * spent here appear there.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiMainMenuSTORE_PAGE02_Controller : MonoBehaviour
{

	public GameObject Panel;
	
	public SOUNDMANAGER theSOUNDMANAGER;
	
	public GuiMainMenuSTOREController theGuiMainMenuSTOREController;
	
	public GuiMainMenuGetMoreCrystalsMiniWindowController theGuiMainMenuGetMoreCrystalsMiniWindowController;
	
	public GuiMainMenuSTORE_GETMORECRYSTAL_Controller theGuiMainMenuSTORE_GETMORECRYSTAL_Controller;
	
	public Text PlayerCrystal_Count_GUIText;
	
	//MAGNET
	public Text Magnet_Count_GUIText;
	public Text Magnet_Price_GUIText;
	
	//GHOST
	public Text GHOST_Count_GUIText;
	public Text GHOST_Price_GUIText;
	  
	//ROCKET  
	public Text RocketBoost_Count_GUIText;
	public Text RocketBoost_Price_GUIText;
	
	/// <summary>
	/// Cached from PlayerPrefs by GetPlayerStats. The buy steps increment these copies and write
	/// them back, so they must be fresh before a purchase.
	/// </summary>
	public int Player_GHOST_Consumable_Count;
	public int Player_ROCKETBOOST_Consumable_Count;
	public int Player_MAGNET_Consumable_Count;
	public int Player_CrystalAccount;
		
	
	
	void Awake(){
		GetPlayerStats();
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
	}
	
	/// <summary>
	/// Unlike the upgrade page, there is no +2 offset and no MAX state: a count of 0 shows "0X".
	/// Prices are never cached in fields; they are read from LoaderManager each time.
	/// </summary>
	public void GetPlayerStats(){
		
		//UP GHOST
		Player_GHOST_Consumable_Count = PlayerPrefs.GetInt("Player_GHOST_Consumable_Count");
		GHOST_Count_GUIText.text = Player_GHOST_Consumable_Count.ToString() + "X";
		GHOST_Price_GUIText.text = LoaderManager.Player_GHOST_Consumable_Price.ToString();
		
		
		//UP BOOST
		Player_ROCKETBOOST_Consumable_Count = PlayerPrefs.GetInt("Player_ROCKETBOOST_Consumable_Count");
		RocketBoost_Count_GUIText.text = Player_ROCKETBOOST_Consumable_Count.ToString() + "X";
		RocketBoost_Price_GUIText.text = LoaderManager.Player_ROCKETBOOST_Consumable_Price.ToString();
		
		//UP MAGNET
		Player_MAGNET_Consumable_Count = PlayerPrefs.GetInt("Player_MAGNET_Consumable_Count");
		Magnet_Count_GUIText.text = Player_MAGNET_Consumable_Count.ToString() + "X";
		Magnet_Price_GUIText.text = LoaderManager.Player_MAGNET_Consumable_Price.ToString();
		
		
		//UP CRYSTALS
		Player_CrystalAccount = PlayerPrefs.GetInt("Player_Crystal_Account");
		PlayerCrystal_Count_GUIText.text = Player_CrystalAccount.ToString();
		
	}
	
		
	
	
	/// <summary>
	/// Refreshing before activation makes a balance changed on another page appear; the broadcast
	/// lets child labels apply the current language.
	/// </summary>
	public void Show(){
		GetPlayerStats();
		
		Panel.SetActive(true);
		gameObject.BroadcastMessage("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}
	
	
	public void Hide(){
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		Panel.SetActive(false);
		theGuiMainMenuSTOREController.Show();
	}
	
	
	
	
	/// <summary>
	/// Plays no sound itself; the buy handlers play the button sound after calling it.
	/// </summary>
	public void HideWithGetMoreCrystalsMiniWindow(){
		Panel.SetActive(false);
		theGuiMainMenuGetMoreCrystalsMiniWindowController.Show();
	}
	
	
	/// <summary>
	/// The crystal-pack page's Show runs its Configure, which re-reads the balance before the panel
	/// appears.
	/// </summary>
	public void HideWithSTOREGetMoreCrystals(){
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		Panel.SetActive(false);
		theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.Show();
	}
	
	
	
	/// <summary>
	/// Example: with 300 crystals and a magnet price of 250 the purchase goes through; with 200 the
	/// mini window opens instead. A balance equal to the price passes, since the test is strictly
	/// less-than.
	/// </summary>
	public void MagnetUpgrade(){
		if(Player_CrystalAccount < LoaderManager.Player_MAGNET_Consumable_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Buy_MAGNET_Powerup();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
		}
	}
	
	
	/// <summary>
	/// Same check and branches as MagnetUpgrade, against the ghost price.
	/// </summary>
	public void GHOSTUpgrade(){
		if(Player_CrystalAccount < LoaderManager.Player_GHOST_Consumable_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Buy_GHOST_Powerup();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
			
		}
	}
	
	
	/// <summary>
	/// Same check and branches, against the rocket boost price.
	/// </summary>
	public void RocketBoostUpgrade(){
		if(Player_CrystalAccount < LoaderManager.Player_ROCKETBOOST_Consumable_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Buy_ROCKETBOOST_powerup();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
			
		}
	}
	
	
	
	/// <summary>
	/// Opens the crystal-pack page through HideWithSTOREGetMoreCrystals.
	/// </summary>
	public void GetMoreCrystals(){
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		HideWithSTOREGetMoreCrystals();
	}
	
	
//--------------------------------------------------------------------------------------------------
//	Logic
//--------------------------------------------------------------------------------------------------
	
	private void Buy_MAGNET_Powerup(){
		// Example: with 1000 crystals, a price of 250 and a count of 2, a balance of 750 and a
		// count of 3 are written. Save persists both, and GetPlayerStats reloads them to show "3X"
		// and 750.
		Player_CrystalAccount -= LoaderManager.Player_MAGNET_Consumable_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_MAGNET_Consumable_Count ++;
		PlayerPrefs.SetInt("Player_MAGNET_Consumable_Count", Player_MAGNET_Consumable_Count);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	
	
	private void Buy_GHOST_Powerup(){
		
		// Same debit, increment, save and refresh sequence, for the ghost key and price.
		Player_CrystalAccount -= LoaderManager.Player_GHOST_Consumable_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_GHOST_Consumable_Count ++;
		PlayerPrefs.SetInt("Player_GHOST_Consumable_Count", Player_GHOST_Consumable_Count);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	
	private void Buy_ROCKETBOOST_powerup(){
		
		// Same sequence, for the rocket boost key and price.
		Player_CrystalAccount -= LoaderManager.Player_ROCKETBOOST_Consumable_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_ROCKETBOOST_Consumable_Count ++;
		PlayerPrefs.SetInt("Player_ROCKETBOOST_Consumable_Count", Player_ROCKETBOOST_Consumable_Count);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	
	
}
