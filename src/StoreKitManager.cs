/*
 * Supplies the in-app store catalogue to Soomla through IStoreAssets. It has no currencies, packs
 * or categories, and six goods: four single-use crystal packs, a lifetime ad-free item and a test
 * item. On Start it wires the event listener's handlers, initialises the store with this object as
 * the asset source, then looks up the ad-free item in StoreInfo and only logs whether it was
 * found. The item IDs here must match the strings the event listener compares when it adds
 * crystals.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

public class StoreKitManager : MonoBehaviour, IStoreAssets {

	public  StoreKitEventListener TheStoreKitEventListener;

	/// <summary>
	/// A lifetime good is kept once bought, unlike the single-use packs below; PurchaseWithMarket
	/// takes the market product ID and a price.
	/// </summary>
	public static VirtualGood NO_ADDS = new LifetimeVG(
		                                   "adfree",                             		// name
		                                   "adfree static description.",  			// description
		                                   "adfree",                             	// item ID
		                                   new PurchaseWithMarket("adfree",  2.97));

	/// <summary>
	/// The item ID "crystals_200000" must equal the ID onMarketPurchase tests for the 200000
	/// credit.
	/// </summary>
	public static VirtualGood PACK_1099 = new SingleUseVG(
		"200.000 Crystals",                             		// name
		"200.000 Crystals currency units",  					// description
		"crystals_200000",                             		// item ID
		new PurchaseWithMarket("crystals_200000", 35));

	public static VirtualGood PACK_999 = new SingleUseVG(
		"80.000 Crystals",                             		// name
		"80.000 Crystals currency units",  					// description
		"80000_crystals",                             		// item ID
		new PurchaseWithMarket("80000_crystals", 30));

	public static VirtualGood PACK_499 = new SingleUseVG(
		"25.000 Crystals",                             		// name
		"25.000 Crystals currency units",  					// description
		"25000_crystals",                             		// item ID
		new PurchaseWithMarket("25000_crystals", 16.5));


	public static VirtualGood PACK_099 = new SingleUseVG(
		"3.000 Crystals",                             		// name
		"3.000 Crystals currency units",  					// description
		"3000_crystals",                             		// item ID
		new PurchaseWithMarket("3000_crystals", 3.5));


	public static VirtualGood ANDROID_TEST_ID = new SingleUseVG(
		"android.test.purchased",                             		// name
		"android.test.purchased",  					// description
		"android.test.purchased",                             		// item ID
		new PurchaseWithMarket("android.test.purchased", 1));

	
	/// <summary>
	/// These constants repeat the item IDs above and must stay in step with them.
	/// </summary>
	public  const string NO_ADDS_PRODUCT_ID = "adfree";


	public  const string PACK_1099_PRODUCT_ID = "crystals_200000";
	public  const string PACK_999_PRODUCT_ID = "80000_crystals";
	public  const string PACK_499_PRODUCT_ID = "25000_crystals";
	public  const string PACK_099_PRODUCT_ID = "3000_crystals";
	public  const string ANDROID_TEST_PRODUCT_ID = "android.test.purchased";


	void Awake () {

	}

	public int GetVersion() {
		return 0;
	}
	

	/// <summary>
	/// Retrieves the array of virtual currencies for this economy
	/// </summary>

	public VirtualCurrency[] GetCurrencies() {
		// The economy has no virtual currency; crystals are kept in PlayerPrefs by the event
		// listener.
		return new VirtualCurrency[] {
		};
	}

	
	/// <summary>
	/// Retrieves the array of virtual goods for this economy
	/// </summary>

	public VirtualGood[] GetGoods() {
		// Every item, including the test item, is registered as a good.
		return new VirtualGood[] {
			PACK_1099, PACK_999, PACK_499, PACK_099, NO_ADDS, ANDROID_TEST_ID
		};
	}
	
	/// <summary>
	/// Retrieves the array of virtual currency packs for this economy
	/// </summary>
	/// 
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {
		};
	}
	
	/// <summary>
	/// Retrieves the array of virtual categories for this economy
	/// </summary>
	public VirtualCategory[] GetCategories() {
		
		return new VirtualCategory[] {
		};
		
	}
	
	
	void Start()
	{
		DontDestroyOnLoad(this);
		// Handlers are attached before Initialize so that events raised while initialising are not
		// missed.
		TheStoreKitEventListener.Configurate();
		SoomlaStore.Initialize(this);
		
		// Runs after Initialize, which builds StoreInfo from this asset source; the cast gives
		// null if the ID is missing or the item is not a VirtualGood.
		VirtualGood removeAdsItemGood = StoreInfo.GetItemByItemId (NO_ADDS_PRODUCT_ID) as VirtualGood;
		
		if (removeAdsItemGood == null) {
			Debug.LogWarning("adfree item not found");
			return;
		}
		
		else
		{
			Debug.LogWarning("adfree found. Description:"+removeAdsItemGood.Description);

		}



	}
	}
