/*
 * Declares the product catalogue, initializes the store on first use, and applies each completed
 * market purchase to saved preferences and the UI. Start fills the shared product list, hands it
 * to IStoreImplementation and initializes the store once per run. purchaseInApp starts a purchase
 * by item ID, and results arrive through the OnMarketPurchase event, which this component hears
 * only while enabled. Coins, character unlocks and the ad-removal flag are kept in PlayerPrefs,
 * and listeners of OnSuccessfullPurchaseListener are then told the item ID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;
using Soomla;

/// <summary>
/// One catalogue entry: the market item ID, whether it is consumable, and a point value.
/// </summary>
public class StoreProduct
{
	public enum Consumable : int
	{
		CONSUMABLE,
		NONCONSUMABLE
	}

	public string pid;
	public Consumable productType;
	/// <summary>
	/// Only logged on purchase; the coin amounts granted are written into OnMarketPurchase itself.
	/// </summary>
	public int points;


	public StoreProduct(string pid_, Consumable productType_, int p)
	{
		pid = pid_;
		productType = productType_;
		points = p;
	}
}

public class InAppStore : MonoBehaviour
{

	IStoreImplementation storeInterface;
	public GameObject unlocknow, buy, upgradeall, removeabutton;

	public event Action<string> OnSuccessfullPurchaseListener;

	static Dictionary<string, int> bm;

	/// <summary>
	/// Static, so it outlives scene loads; Start appends all nine entries each time it runs, even
	/// after the store is initialized.
	/// </summary>
	public static ArrayList table = new ArrayList();


	/// <summary>
	/// Static guard so SoomlaStore.Initialize runs once per process; only the instance that
	/// initialized has storeInterface set.
	/// </summary>
	public static bool firstTimeInStore = false;

	/// <summary>
	/// Subscription is paired with OnDisable so a disabled store ignores purchase events.
	/// </summary>
	void OnEnable ()
	{
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
	}

	void OnDisable ()
	{
		StoreEvents.OnMarketPurchase -= OnMarketPurchase;
	}

	void Start ()
	{

		table.Add (new StoreProduct ("cowboy_coins1000", StoreProduct.Consumable.CONSUMABLE, 1000));
		table.Add (new StoreProduct ("cowboy_coins3000", StoreProduct.Consumable.CONSUMABLE, 3000));
		table.Add (new StoreProduct ("cowboy_coins6000", StoreProduct.Consumable.CONSUMABLE, 6000));
		table.Add (new StoreProduct ("char01agent", StoreProduct.Consumable.NONCONSUMABLE, 2000));
		table.Add (new StoreProduct ("char02agent", StoreProduct.Consumable.NONCONSUMABLE, 5000));
		table.Add (new StoreProduct ("char03agent", StoreProduct.Consumable.NONCONSUMABLE, 15000));
		table.Add (new StoreProduct ("char04agent", StoreProduct.Consumable.NONCONSUMABLE, 2000));
		table.Add (new StoreProduct ("cowboy_remove", StoreProduct.Consumable.NONCONSUMABLE, 5000));
		table.Add (new StoreProduct ("cowboy_fullupgrade", StoreProduct.Consumable.NONCONSUMABLE, 15000));

		if (!firstTimeInStore) {
			// The list must be handed over before Initialize, so the catalogue built by GetGoods
			// contains these products.
			IStoreImplementation.table = table;
			SoomlaStore.Initialize (storeInterface = new IStoreImplementation ());
			firstTimeInStore = true;
			Debug.Log ("Initializing InappStore");
		}
	}

	/// <summary>
	/// Returns null on any instance that ran Start after the store was already initialized.
	/// </summary>
	public IStoreImplementation GetStoreInterface ()
	{
		return storeInterface;
	}

	public Text coins;
	public GameObject[] Locks;
	public Text[] prices;
	/// <summary>
	/// value must be one of the pids in table; the result comes back asynchronously through
	/// OnMarketPurchase.
	/// </summary>
	public void purchaseInApp (string value)
	{
		
		Debug.Log ("**** Purchasing:   " + value);
		StoreInventory.BuyItem (value);
	}

	/// <summary>
	/// Finds the purchased ID in table, applies its effect, then saves preferences and notifies
	/// listeners.
	/// </summary>
	void OnMarketPurchase (PurchasableVirtualItem pvi, string payLoad, Dictionary<string, string> extras)
	{
		Debug.Log ("enter in market");
		for (int i = 0; i<table.Count; i++) {
			StoreProduct prod = (StoreProduct)table [i];

			// Both IDs are trimmed, so stray spaces on either side still match.
			if (pvi.ID.Trim () == prod.pid.Trim ()) {

				Debug.Log ("SOOMLA ******* inAppStore:  Successfully Found: " + pvi.ID + " : " + prod.points);
				switch (pvi.ID.Trim ()) {
				// Locks and prices index 0 to 3 correspond to char01agent to char04agent; this
				// case unlocks all four, sets the remove flag, hides the purchase buttons and
				// destroys the banner.
				case "cowboy_fullupgrade":
					PlayerPrefs.SetString ("char04agent", "unlocked");
					Locks [3].SetActive (false);
					prices [3].text = "0";
					PlayerPrefs.SetString ("char03agent", "unlocked");
					Locks [2].SetActive (false);
					prices [2].text = "0";
					PlayerPrefs.SetString ("char02agent", "unlocked");
					Locks [1].SetActive (false);
					prices [1].text = "0";
					PlayerPrefs.SetString ("char01agent", "unlocked");
					Locks [0].SetActive (false);
					prices [0].text = "0";
					buy.SetActive (false);
					unlocknow.SetActive (false);
					PlayerPrefs.SetInt ("remove", 1);
					removeabutton.SetActive (false);
					MoPubAds.destroyBanner();
					break;
				case "cowboy_coins1000":
					// Adds to the saved total, so 250 coins become 1250 and the label shows 1250.
					PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 1000);
					coins.text = "" + PlayerPrefs.GetInt ("coin");
					break;
				case "cowboy_coins3000":
					PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 3000);
					coins.text = "" + PlayerPrefs.GetInt ("coin");
					break;
				case "cowboy_coins6000":
					PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 6000);
					coins.text = "" + PlayerPrefs.GetInt ("coin");
					break;
				case "char01agent":
					PlayerPrefs.SetString ("char01agent", "unlocked");
					Locks [0].SetActive (false);
					prices [0].text = "0";
					break;
				case "char02agent":

					PlayerPrefs.SetString ("char02agent", "unlocked");
					Locks [1].SetActive (false);
					prices [1].text = "0";
					break;
				case "char03agent":
					PlayerPrefs.SetString ("char03agent", "unlocked");
					Locks [2].SetActive (false);
					prices [2].text = "0";
					break;
				case "char04agent":
					PlayerPrefs.SetString ("char04agent", "unlocked");
					Locks [3].SetActive (false);
					prices [3].text = "0";
					break;
				case "cowboy_remove":
					PlayerPrefs.SetInt ("remove", 1);
					removeabutton.SetActive (false);
					break;
				// The switch runs only for IDs found in table, so this case runs only if such an
				// entry is present there.
				case "android.test.purchased":
				
					Debug.Log ("puchase1 in test id ");
					upgradeall.SetActive (false);
					Debug.Log ("puchase1 after button false ");
					PlayerPrefs.SetString ("char04agent", "unlocked");
					Locks [3].SetActive (false);
					prices [3].text = "0";
					Debug.Log ("puchase1 after 1st char price ");
					PlayerPrefs.SetString ("char03agent", "unlocked");
					Locks [2].SetActive (false);
					prices [2].text = "0";
					Debug.Log ("puchase1 after 2nd char price ");
					PlayerPrefs.SetString ("char02agent", "unlocked");
					Locks [1].SetActive (false);
					prices [1].text = "0";
					Debug.Log ("puchase1 after 3rd char price ");
					PlayerPrefs.SetString ("char01agent", "unlocked");
					Locks [0].SetActive (false);
					prices [0].text = "0";
					Debug.Log ("puchase1 after 4th char price ");
					PlayerPrefs.SetInt ("remove", 1);
					Debug.Log ("puchase1 remove " + PlayerPrefs.GetInt ("remove"));
					removeabutton.SetActive (false);

					buy.SetActive (false);
					unlocknow.SetActive (false);
					Debug.Log ("puchase1 after remove buy unlock button ");
					PlayerPrefs.SetString ("cowboy_fullupgrade", "Done");
					Debug.Log ("puchase1 after cowboy full up ");
					PlayerPrefs.Save ();
					MoPubAds.destroyBanner();
					print ("purchase Test purchase case");
					break;
				}
				// Leaves the loop at the first match, so a pid listed several times in table is
				// applied once.
				break;
			}
		}
		// Runs even when the ID matched nothing, and listeners are still told that ID.
		PlayerPrefs.Save ();
		Debug.Log ("SOOMLA * ******** * * * *  Successfull Purchase Key: " + pvi.ID);
		if (OnSuccessfullPurchaseListener != null) OnSuccessfullPurchaseListener (pvi.ID);
			
	}



}
