/*
 * Subscribes to the Soomla store events and mostly logs them. The one handler with effects is the
 * market purchase handler: it adds crystals to the PlayerPrefs balance and tells the crystal store
 * menu and the challenge controller, or asks the ads manager to rebuild its GUI for the ad-free
 * item. Configurate is called from the store manager's Start before the store is initialised, so
 * events raised during initialisation reach these handlers. The object renames itself, survives
 * scene loads, and looks up the crystal store menu again each time the main menu scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class StoreKitEventListener : MonoBehaviour 
{
	public GuiMainMenuSTORE_GETMORECRYSTAL_Controller theGuiMainMenuSTORE_GETMORECRYSTAL_Controller;
	public ChallengeController theChallengeController;


	void Start()
	{
		// The GameObject takes the class name, "StoreKitEventListener", so a Find by that name
		// locates it.
		this.gameObject.name = this.GetType().ToString();
		// Passing the component keeps its whole GameObject across scene loads.
		DontDestroyOnLoad(this);

		//THESE PRODUCT ARE NOT SHOWN BECAUSE HAVE NO SKU IN GOOGLE HOMEWEBSITE
		string[] arr2 = { "crystals_200000", "crystals_80000","crystals_25000" ,"crystals_3000"  };
	}

	void Awake()
	{
		// Looks up the challenge manager only when none was assigned; an object named
		// CHALLENGEMANAGER must exist at that point.
		if(theChallengeController==null)
			theChallengeController = GameObject.Find("CHALLENGEMANAGER").GetComponent<ChallengeController>();

	}

	void OnLevelWasLoaded(int level) 
	{
		// In other scenes the old menu reference is kept; once that menu is destroyed, it tests
		// false in the Unity null checks below.
		if(Application.loadedLevelName == "main_menu")
		{
			theGuiMainMenuSTORE_GETMORECRYSTAL_Controller = GameObject.Find("GUI_GETMORECRYSTALS").GetComponent<GuiMainMenuSTORE_GETMORECRYSTAL_Controller>();
		}
		
	}

	public void Configurate()
	{
		// Each call adds the handlers again, so two calls would run every handler twice; for
		// example, one 3000 pack would credit 6000.
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnMarketRefund += onMarketRefund;
		StoreEvents.OnMarketItemsRefreshStarted += onMarketItemsRefreshStarted;
		StoreEvents.OnMarketItemsRefreshFinished += onMarketItemsRefreshFinished;
		StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnGoodEquipped += onGoodEquipped;
		StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
		StoreEvents.OnGoodUpgrade += onGoodUpgrade;
		StoreEvents.OnBillingSupported += onBillingSupported;
		StoreEvents.OnBillingNotSupported += onBillingNotSupported;
		StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
	}

	void OnEnable() {
	}

	//
	// Event Handlers
	//

	public void onSoomlaStoreInitialized() {
		Debug.LogWarning("onSoomlaStoreInitialized.  ");
	}

	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		Debug.LogWarning("onCurrencyBalanceChanged.  " + virtualCurrency.Name+" , "+ balance+ " , added "+amountAdded);
	}
	
	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		Debug.LogWarning("onGoodBalanceChanged.  " + good.Name+" , "+ balance+ " , added "+amountAdded);
	}
	
	public  void onMarketPurchaseStarted(PurchasableVirtualItem  pvi) {
		Debug.LogWarning("onMarketPurchaseStarted.  " + pvi.Name+" , "+ pvi.PurchaseType );
	}
	
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, System.Collections.Generic.Dictionary<string, string> extra) {
		Debug.LogWarning("onMarketPurchase.  " + pvi.Name+" , "+ pvi.PurchaseType + " , "+ payload);
		
		// IDs must match StoreKitManager's item IDs exactly. The balance is read, increased and
		// written back, for example 1200 plus 3000 gives 4200, and a missing key starts from 0.
		if(pvi.ID == "3000_crystals")
		{
			int myCrystal= PlayerPrefs.GetInt("Player_Crystal_Account");
			myCrystal += 3000;
			PlayerPrefs.SetInt("Player_Crystal_Account",myCrystal);

			// A menu or controller that was never assigned or has been destroyed is skipped.
			if(theGuiMainMenuSTORE_GETMORECRYSTAL_Controller)
				theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.RefreshMenu();
			
			if(theChallengeController)
				theChallengeController.IBought3kCrystals();
		}
		
		if(pvi.ID == "25000_crystals")
		{
			int myCrystal= PlayerPrefs.GetInt("Player_Crystal_Account");
			myCrystal += 25000;
			PlayerPrefs.SetInt("Player_Crystal_Account",myCrystal);
			
			if(theGuiMainMenuSTORE_GETMORECRYSTAL_Controller)
				theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.RefreshMenu();
			
			
			if(theChallengeController)
				theChallengeController.IBought25kCrystals();
		}

		if(pvi.ID == "80000_crystals")
		{
			int myCrystal= PlayerPrefs.GetInt("Player_Crystal_Account");
			myCrystal += 80000;
			PlayerPrefs.SetInt("Player_Crystal_Account",myCrystal);
			
			if(theGuiMainMenuSTORE_GETMORECRYSTAL_Controller)
				theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.RefreshMenu();
			
			if(theChallengeController)
				theChallengeController.IBought80kCrystals();
		}

		// This pack's ID puts the word first, "crystals_200000", unlike the other packs.
		if(pvi.ID == "crystals_200000")
		{
			int myCrystal= PlayerPrefs.GetInt("Player_Crystal_Account");
			myCrystal += 200000;
			PlayerPrefs.SetInt("Player_Crystal_Account",myCrystal);
			
			if(theGuiMainMenuSTORE_GETMORECRYSTAL_Controller)
				theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.RefreshMenu();
			
			if(theChallengeController)
				theChallengeController.IBought200kCrystals();

		}

		// Buying the ad-free item changes no balance here; it only asks the ads manager to rebuild
		// its GUI.
		if(pvi.ID == "adfree")
		{
			AdsManager theAdsManager = GameObject.Find("adsManager").GetComponent<AdsManager>();
			
			if(theAdsManager)
				theAdsManager.ReconfigureAdGui();
		}
		
		
	}
	
	
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		Debug.LogWarning("onMarketPurchaseCancelled.  " + pvi.Name+pvi.PurchaseType );
		
		// A cancelled ad-free purchase returns early; any other cancellation refreshes the crystal
		// menu.
		if(pvi.ID == "adfree")
		{
			return;
		}
		
		if(theGuiMainMenuSTORE_GETMORECRYSTAL_Controller)
			theGuiMainMenuSTORE_GETMORECRYSTAL_Controller.RefreshMenu();
	}
	
	public void onMarketRefund(PurchasableVirtualItem  pvi) {
		Debug.LogWarning("onMarketRefund.  " + pvi.Name);
	}
	
	public void onMarketItemsRefreshStarted() {
		Debug.LogWarning("onMarketItemsRefreshStarted....  ");
	}
	
	public void onMarketItemsRefreshFinished(List<MarketItem> items) {
		Debug.LogWarning("onMarketItemsRefreshFinished:  " + items.Count+" items");
	}
	
	public void onRestoreTransactionsStarted() {
		Debug.LogWarning("onRestoreTransactionsStarted");
	}
	
	public void onRestoreTransactionsFinished(bool success) {
		Debug.LogWarning("onRestoreTransactionsFinished: success = " + success);
	}
	
	public void onItemPurchaseStarted(PurchasableVirtualItem itemPurchased) {
		Debug.LogWarning("onItemPurchaseStarted:  " + itemPurchased.Name);
	}
	
	public void onItemPurchased(PurchasableVirtualItem itemPurchased, string payload) {
		Debug.LogWarning("onItemPurchased:  " + itemPurchased.Name+ " , "+payload);
	}
	
	public void onGoodEquipped(EquippableVG good) {
		Debug.LogWarning("onGoodEquipped:  " + good.Name );
	}
	
	public void onGoodUnequipped(EquippableVG good) {
		Debug.LogWarning("onGoodUnequipped:  " + good.Name);
	}
	
	public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
		Debug.LogWarning("onGoodUpgrade:  " + good.Name +" , "+currentUpgrade.GoodItemId);
	}
	
	public void onBillingSupported() {
		Debug.LogWarning("onBillingSupported ");
		
	}
	
	public void onBillingNotSupported() {
		Debug.LogWarning("onBillingNotSupported ");
		
	}
	
	public  void onUnexpectedErrorInStore(string message) {
		Debug.LogError("onUnexpectedErrorInStore: " + message);
	}
	
	public void onIabServiceStarted() {
		Debug.LogWarning("onIabServiceStarted");
	}
	
	public void onIabServiceStopped() {
		Debug.LogWarning("onIabServiceStopped");
	}

	
	
	void OnDisable() 
	{
	}

	
}
