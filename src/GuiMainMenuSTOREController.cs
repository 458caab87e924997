/*
 * Shows the upgrade shop for five upgrades (ghost, score multiplier, crystal multiplier, rocket
 * boost, magnet) and spends crystals on them. GetPlayerStats reads each level and the crystal
 * balance from PlayerPrefs, asks LoaderManager for the price of the next level and fills the
 * labels, hiding an upgrade's button when that price is -1. Each public upgrade handler compares
 * the cached balance with the cached price. It then either opens the get-more-crystals mini
 * window, or runs a private step that debits, raises the level, saves and calls GetPlayerStats
 * again. The cached fields are only as fresh as the last GetPlayerStats, which both Awake and Show
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiMainMenuSTOREController : MonoBehaviour
{
	public GameObject StorePanel;
	
	public SOUNDMANAGER theSOUNDMANAGER;
	
	public GuiMainMenuController theGuiMainMenuController;
	
	public GuiMainMenuGetMoreCrystalsMiniWindowController theGuiMainMenuGetMoreCrystalsMiniWindowController;
	
	public GuiMainMenuSTORE_GETMORECRYSTAL_Controller theGuiMainMenuSTORE_GETMORECRYSTAL_Controller;
	
	public GuiMainMenuSTORE_PAGE02_Controller theGuiMainMenuSTORE_PAGE02_Controller;
	
	//PLayer ACCOUNT
	public Text PlayerCrystal_Count_Text;
	
	//SCOREM REGION
	public GameObject ScoreMButton;
	public Text ScoreMultiplier_Count_Text;
	public Text ScoreMultiplier_Price_Text;
	public GameObject ScoreMultiplier_MAX_Text;
	
	//MAGNET REGION
	public GameObject MagnetButton;
	public Text Magnet_Count_Text;
	public Text Magnet_Price_Text;
	public GameObject Magnet_MAX_Text;
	
	//CRYSTAL REGION
	public GameObject CrystalButton;
	public Text CrystalMultiplier_Count_Text;
	public Text CrystalMultiplier_Price_Text;
	public GameObject CrystalMultiplier_MAX_Text;
	
	//GHOST REGION
	public GameObject GhostButton;
	public Text GHOST_Count_Text;
	public Text GHOST_Price_Text;
	public GameObject GHOST_MAX_Text;
	
	//ROCKET BOOST REGION
	public GameObject RocketButton;
	public Text RocketBoost_Count_Text;
	public Text RocketBoost_Price_Text;
	public GameObject RocketBoost_MAX_Text;
	
	/// <summary>
	/// Level and next-level price pairs: each level mirrors the PlayerPrefs key of the same name,
	/// and a price of -1 from LoaderManager puts that upgrade's row into its MAX state.
	/// </summary>
	public int Player_GHOST_Level;
	public int Player_GHOST_Price;
	
	public int Player_ROCKETBOOST_Level;
	public int Player_ROCKETBOOST_Price;
	
	public int Player_MAGNET_Level;
	public int Player_MAGNET_Price;
	
	public int Player_SCORE_Multiplier_Level;
	public int Player_SCORE_Multiplier_Price;
		
	public int Player_CRYSTAL_Multiplier_Level;
	public int Player_CRYSTAL_Multiplier_Price;
	
	/// <summary>
	/// Cached copy of the PlayerPrefs key Player_Crystal_Account. The upgrade handlers compare
	/// against this field, not the stored value, so GetPlayerStats must have refreshed it first.
	/// </summary>
	public int Player_CrystalAccount;
	
	
	
	/// <summary>
	/// GetPlayerStats runs before the SOUNDMANAGER lookup, which is harmless because filling the
	/// labels plays no sound.
	/// </summary>
	void Awake(){
		GetPlayerStats();
		theSOUNDMANAGER = GameObject.Find("SOUNDMANAGER").GetComponent<SOUNDMANAGER>();
	}
	
	/// <summary>
	/// Re-reads every level and the balance from PlayerPrefs, where a missing key yields 0, and
	/// rebuilds the labels. The multiplier shown is the level plus two. The int sum is computed
	/// before the string concatenation, so level 3 gives "5X". The next price is then fetched: on
	/// -1 the count text is disabled, the buy button hidden and the MAX label shown, otherwise the
	/// price goes into the price label.
	/// </summary>
	public void GetPlayerStats(){
		
		//UP GHOST
		Player_GHOST_Level = PlayerPrefs.GetInt("Player_GHOST_Level");
		GHOST_Count_Text.text = Player_GHOST_Level + 2 + "X";
		
		Player_GHOST_Price = LoaderManager.Get_GHOST_PRICE(Player_GHOST_Level);
		
		// Nothing in the else branch re-enables the button or hides the MAX label, so once shown,
		// the maxed state stays on this panel.
		if(Player_GHOST_Price == -1){
			GHOST_Count_Text.enabled = false;
			GhostButton.SetActive(false);
			GHOST_MAX_Text.SetActive(true);
			
		}else{
			GHOST_Price_Text.text = Player_GHOST_Price.ToString();
		}
		
		//UP SCORE MULTIPLIER
		Player_SCORE_Multiplier_Level = PlayerPrefs.GetInt("Player_SCORE_Multiplier_Level");
		ScoreMultiplier_Count_Text.text = Player_SCORE_Multiplier_Level + 2 + "X";
		
		Player_SCORE_Multiplier_Price = LoaderManager.Get_SCORE_Multiplier_PRICE(Player_SCORE_Multiplier_Level);
		
		if(Player_SCORE_Multiplier_Price == -1){
			ScoreMultiplier_Count_Text.enabled = false;
			ScoreMButton.SetActive(false);
			ScoreMultiplier_MAX_Text.SetActive(true);
		}else{
			ScoreMultiplier_Price_Text.text = Player_SCORE_Multiplier_Price.ToString();
		}
		
		
		//UP CRYSTAL MULTIPLIER
		Player_CRYSTAL_Multiplier_Level = PlayerPrefs.GetInt("Player_CRYSTAL_Multiplier_Level");
		CrystalMultiplier_Count_Text.text = Player_CRYSTAL_Multiplier_Level + 2 + "X";
		
		Player_CRYSTAL_Multiplier_Price = LoaderManager.Get_CRYSTAL_Multiplier_PRICE(Player_CRYSTAL_Multiplier_Level);
		
		if(Player_CRYSTAL_Multiplier_Price == -1){
			
			CrystalMultiplier_Count_Text.enabled = false;
			CrystalButton.SetActive(false);
			CrystalMultiplier_MAX_Text.SetActive(true);
		}else{
			CrystalMultiplier_Price_Text.text = Player_CRYSTAL_Multiplier_Price.ToString();
		};
		
		
		//UP ROCKET BOOST
		Player_ROCKETBOOST_Level = PlayerPrefs.GetInt("Player_ROCKETBOOST_Level");
		RocketBoost_Count_Text.text = Player_ROCKETBOOST_Level + 2 + "X";
		
		Player_ROCKETBOOST_Price = LoaderManager.Get_ROCKETBOOST_PRICE(Player_ROCKETBOOST_Level);
		
		if(Player_ROCKETBOOST_Price == -1){
			RocketBoost_Count_Text.enabled = false;
			RocketButton.SetActive(false);
			RocketBoost_MAX_Text.SetActive(true);
			
		}else{
			
			RocketBoost_Price_Text.text = Player_ROCKETBOOST_Price.ToString();
		}
		
		
		

		//UP MAGNET EFFECT
		Player_MAGNET_Level = PlayerPrefs.GetInt("Player_MAGNET_Level");
		Magnet_Count_Text.text = Player_MAGNET_Level + 2 + "X";
		
		Player_MAGNET_Price = LoaderManager.Get_MAGNET_PRICE(Player_MAGNET_Level);
		
		if(Player_MAGNET_Price == -1){
			Magnet_Count_Text.enabled = false;
			MagnetButton.SetActive(false);
			Magnet_MAX_Text.SetActive(true);
			
		}else{
			Magnet_Price_Text.text = Player_MAGNET_Price.ToString();
		}
		
		
		//UP CRYSTALS
		Player_CrystalAccount = PlayerPrefs.GetInt("Player_Crystal_Account");
		// The balance is read last, after all five rows, and is the value every upgrade handler
		// tests against.
		PlayerCrystal_Count_Text.text = Player_CrystalAccount.ToString();
		
		
	}
	
		
	
	
	/// <summary>
	/// Refreshes the stats before activating the panel, so a balance changed on the other store
	/// pages appears. It then broadcasts ConfigureLanguage to this object and its children;
	/// DontRequireReceiver lets objects without that method ignore it.
	/// </summary>
	public void Show(){
		GetPlayerStats();
		
		StorePanel.SetActive(true);
		gameObject.BroadcastMessage("ConfigureLanguage", SendMessageOptions.DontRequireReceiver);
	}
	
	
	/// <summary>
	/// Closes the store and hands control back through the main menu controller's Return.
	/// </summary>
	public void Hide(){
		theSOUNDMANAGER.PlayGUI_Back_BUTTON_AudioSource();
		StorePanel.SetActive(false);
		theGuiMainMenuController.Return();
	}
	
	
	
	/// <summary>
	/// Each of these HideWith methods closes this panel, plays the button sound, then opens another
	/// panel through its Show.
	/// </summary>
	public void HideWithGetMoreCrystalsMiniWindow(){
		StorePanel.SetActive(false);
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		theGuiMainMenuGetMoreCrystalsMiniWindowController.Show();
	}
	
	/// <summary>
	/// The crystal-pack page's Show runs its Configure, which re-reads the balance before the panel
	/// appears.
	/// </summary>
	public void HideWithSTOREGetMoreCrystals(){
		StorePanel.SetActive(false);
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.Show();
	}
	
	
	public void HideWithSTORE_PAGE02(){
		StorePanel.SetActive(false);
		theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		theGuiMainMenuSTORE_PAGE02_Controller.Show();
	}
	
	
	
	/// <summary>
	/// Example: with 500 crystals and a price of 200 the upgrade runs; with 150 the store closes
	/// and the mini window opens instead. A balance equal to the price is enough, since the test is
	/// strictly less-than.
	/// </summary>
	public void CrystalMultiplierUpgrade(){
		if(Player_CrystalAccount < Player_CRYSTAL_Multiplier_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
			
		}else{
			
			// The upgrade sound plays after the private step has already saved and refreshed the
			// labels.
			Upgrade_CRYSTAL_Multiplier();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
		}
	}

	
	
	/// <summary>
	/// Same flow as CrystalMultiplierUpgrade, using the magnet price cached by the last
	/// GetPlayerStats.
	/// </summary>
	public void MagnetUpgrade(){
		if(Player_CrystalAccount < Player_MAGNET_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Upgrade_MAGNET_Multiplier();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
			
		}
	}
	
	
	/// <summary>
	/// Same flow, using the cached ghost price.
	/// </summary>
	public void GHOSTUpgrade(){
		if(Player_CrystalAccount < Player_GHOST_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Upgrade_GHOST_Multiplier();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
			
		}
	}
	
	
	/// <summary>
	/// Same flow, using the cached rocket boost price.
	/// </summary>
	public void RocketBoostUpgrade(){
		if(Player_CrystalAccount < Player_ROCKETBOOST_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Upgrade_ROCKETBOOST_Multiplier();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
			
		}
	}
	
	
	/// <summary>
	/// Same flow, using the cached score multiplier price.
	/// </summary>
	public void ScoreMultiplierUpgrade(){
		if(Player_CrystalAccount < Player_SCORE_Multiplier_Price){
			HideWithGetMoreCrystalsMiniWindow();
			theSOUNDMANAGER.PlayGUI_BUTTON_AudioSource();
		}else{
			
			Upgrade_SCOREMULTIPLIER_Multiplier();
			theSOUNDMANAGER.PlayGUI_UPGRADE_BUTTON_AudioSource();
			
		}
	}
	
	
//--------------------------------------------------------------------------------------------------
//	Logic
//--------------------------------------------------------------------------------------------------
	
	private void Upgrade_CRYSTAL_Multiplier(){
		
		// Debits the cached price, writes the balance, raises the level, then PlayerPrefs.Save
		// persists both before GetPlayerStats reloads them. That reload also fetches the next
		// level's price. Example: paying 200 from 500 at level 1 shows 300 crystals and "4X".
		Player_CrystalAccount-= Player_CRYSTAL_Multiplier_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_CRYSTAL_Multiplier_Level++;
		PlayerPrefs.SetInt("Player_CRYSTAL_Multiplier_Level", Player_CRYSTAL_Multiplier_Level);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	private void Upgrade_MAGNET_Multiplier(){
		
		// Same debit, level raise, save and refresh as the crystal multiplier step, applied to the
		// magnet keys.
		Player_CrystalAccount-= Player_MAGNET_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_MAGNET_Level++;
		PlayerPrefs.SetInt("Player_MAGNET_Level", Player_MAGNET_Level);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	
	private void Upgrade_GHOST_Multiplier(){
		
		// Same sequence, applied to the ghost keys.
		Player_CrystalAccount-= Player_GHOST_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
	
		Player_GHOST_Level++;
		PlayerPrefs.SetInt("Player_GHOST_Level", Player_GHOST_Level);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	
	private void Upgrade_ROCKETBOOST_Multiplier(){
		
		// Same sequence, applied to the rocket boost keys.
		Player_CrystalAccount-= Player_ROCKETBOOST_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_ROCKETBOOST_Level++;
		PlayerPrefs.SetInt("Player_ROCKETBOOST_Level", Player_ROCKETBOOST_Level);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	private void Upgrade_SCOREMULTIPLIER_Multiplier(){
		
		// Same sequence, applied to the score multiplier keys.
		Player_CrystalAccount -= Player_SCORE_Multiplier_Price;
		PlayerPrefs.SetInt("Player_Crystal_Account", Player_CrystalAccount);
		
		Player_SCORE_Multiplier_Level ++;
		PlayerPrefs.SetInt("Player_SCORE_Multiplier_Level", Player_SCORE_Multiplier_Level);
		
		PlayerPrefs.Save();
		GetPlayerStats();
	}
	
	
	
}
