// Stand-in for the billing SDK (namespaces Soomla, Soomla.Store) and the phone's market behind it:
// the store keeps the goods it is initialised with and asks the market for each purchase. The
// market answers unpaid; only test code may plug in a paying answer (Market.Answer).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	public static class Market
	{
		/// <summary>The market's answer to a purchase; null, as here, answers unpaid.</summary>
		public static Func<Store.PurchasableVirtualItem, bool> Answer;
	}
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchaseWithMarket
	{
		public PurchaseWithMarket(string productId, double price) { }
	}

	public class PurchasableVirtualItem
	{
		public readonly string ID;
		public PurchasableVirtualItem(string itemId) { ID = itemId; }
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(itemId) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
	}

	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

		public static void Initialize(IStoreAssets storeAssets)
		{
			goods.Clear();
			foreach (var good in storeAssets.GetGoods()) goods[good.ID] = good;
			Debug.Log("store: " + goods.Count + " goods");
		}
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			VirtualGood good;
			if (!SoomlaStore.goods.TryGetValue(itemId, out good)) { Debug.LogError("store: no good " + itemId); return; }
			if (Market.Answer == null || !Market.Answer(good)) { Debug.Log("store: the market answers unpaid for " + itemId); return; }
			Debug.Log("store: the market answers paid for " + itemId);
			StoreEvents.OnMarketPurchase(good, "", new Dictionary<string, string>());
		}
	}
}
