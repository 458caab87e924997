// Stand-in for the Soomla store and its billing (not the real store): the catalogue comes from
// the game's IStoreAssets; every market purchase answers unpaid (cancelled), unless a test sets
// StoreInventory.TestAnswersPaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public class MarketItem
	{
		public string ProductId;
		public double Price;
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem { ProductId = productId, Price = price }; }
		public override string ToString() { return "market " + MarketItem.ProductId; }
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		public string ID { get { return ItemId; } }
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class EquippableVG : LifetimeVG
	{
		public EquippableVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class UpgradeVG : LifetimeVG
	{
		public string GoodItemId;
		public UpgradeVG(string goodItemId, string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { GoodItemId = goodItemId; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public VirtualCurrencyPack(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCategory { }

	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized, OnMarketItemsRefreshStarted, OnRestoreTransactionsStarted, OnBillingSupported, OnBillingNotSupported;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnMarketPurchaseCancelled, OnMarketRefund, OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<List<MarketItem>> OnMarketItemsRefreshFinished;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action<string> OnUnexpectedErrorInStore;
	}

	public static class SoomlaStore
	{
		internal static void Reset()
		{
			foreach (System.Reflection.FieldInfo f in typeof(StoreEvents).GetFields()) f.SetValue(null, null);
			StoreInfo.items.Clear();
			StoreInventory.TestAnswersPaid = false;
		}

		public static void Initialize(IStoreAssets assets)
		{
			foreach (VirtualItem item in assets.GetGoods()) StoreInfo.items[item.ItemId] = item;
			foreach (VirtualItem item in assets.GetCurrencies()) StoreInfo.items[item.ItemId] = item;
			foreach (VirtualItem item in assets.GetCurrencyPacks()) StoreInfo.items[item.ItemId] = item;
			Host.Line("store initialized with " + StoreInfo.items.Count + " items");
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}
	}

	public static class StoreInfo
	{
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		/// <summary>
		/// An unknown id gives null in this stub, unlike Soomla, which throws
		/// VirtualItemNotFoundException.
		/// </summary>
		public static VirtualItem GetItemByItemId(string itemId) { VirtualItem item; return items.TryGetValue(itemId, out item) ? item : null; }
	}

	public static class StoreInventory
	{
		/// <summary>Billing answers unpaid; only a test's own call sets this to answer paid.</summary>
		public static bool TestAnswersPaid;

		public static void BuyItem(string itemId, string payload)
		{
			PurchasableVirtualItem item = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
			// An unknown id fires OnUnexpectedErrorInStore and returns quietly here, whereas
			// Soomla's lookup throws VirtualItemNotFoundException.
			if (item == null)
			{
				StoreEvents.OnUnexpectedErrorInStore?.Invoke("no item " + itemId);
				return;
			}
			Host.Line("store buy " + itemId + (TestAnswersPaid ? ": paid" : ": unpaid"));
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
			if (!TestAnswersPaid)
			{
				StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
				return;
			}
			StoreEvents.OnMarketPurchase?.Invoke(item, payload, new Dictionary<string, string>());
			StoreEvents.OnItemPurchased?.Invoke(item, payload);
		}
	}
}
