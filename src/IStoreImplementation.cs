/*
 * Supplies the store library with its catalogue, building goods from the product list shared by
 * InAppStore and returning empty currency, pack and category lists.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class IStoreImplementation : IStoreAssets
{

	/// <summary>
	/// Must be assigned before the store initializes, because GetGoods reads it.
	/// </summary>
	public static ArrayList table;

	public int GetVersion ()
	{
		return 0;
	}

	public VirtualCurrency[] GetCurrencies ()
	{
		return new VirtualCurrency[] {};
	}
	
	public VirtualGood[] GetGoods ()
	{
		Debug.Log ("**********   GET GOODS **********");
		// Each slot's ID is the product's pid; consumables become single-use goods,
		// non-consumables lifetime goods.
		VirtualGood[] virtualGood = new VirtualGood[table.Count];
		for (int i = 0; i<table.Count; i++) {
			StoreProduct item = (StoreProduct)table [i];

			if (item.productType == StoreProduct.Consumable.CONSUMABLE) {
				virtualGood [i] = new  SingleUseVG (" ", " ", item.pid, new PurchaseWithMarket (item.pid, 0));

			} else if (item.productType == StoreProduct.Consumable.NONCONSUMABLE) {
				virtualGood [i] = new LifetimeVG (" ", " ", item.pid, new PurchaseWithMarket (item.pid, 0.0));

			}
		}
		return virtualGood;
	}

	public VirtualCurrencyPack[] GetCurrencyPacks ()
	{
		return new VirtualCurrencyPack[] {};
	}
	
	public VirtualCategory[] GetCategories ()
	{
		return new VirtualCategory[] {};
	}	
}
