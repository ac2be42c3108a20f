/*
 * Drives a character-selection screen. The left and right buttons step currentIndex through cars,
 * showing one car and its matching SpeedPArameters panel at a time, and show or hide the buy and
 * unlock buttons from saved unlock flags. Unlock state lives in PlayerPrefs under keys equal to
 * each car's GameObject name, and Start hides the Locks overlays for keys already unlocked. OnBuy
 * spends coins, OnUpgradeAll unlocks every key at once, and OnUnlockNow hands the current name to
 * the store. Opening a result dialog hides camera_, and the matching OnOk handler shows camera_
 * again and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitcher1 : MonoBehaviour {

	/// <summary>
	/// Selectable characters in display order; each GameObject name doubles as its PlayerPrefs
	/// unlock key, and names are compared against string literals throughout.
	/// </summary>
	public GameObject[] cars;

	public GameObject camera_;
	/// <summary>
	/// Index into cars and SpeedPArameters of the shown character; the switch methods keep it
	/// between 0 and cars.Length - 1.
	/// </summary>
	public int currentIndex;

	public int char1Price = 300;
	public int  char2Price = 700;
	public int char3Price = 1500;
	public int char4Price = 3500;

	public GameObject fullupgrade;

	/// <summary>
	/// Price labels indexed by character number: prices[0] is the first character, prices[1]
	/// belongs to char01agent, and so on up to prices[4].
	/// </summary>
	public Text[] prices;

	public GameObject  buybutton;
	
	public GameObject  unlockbutton;

	public GameObject upgradebutton;

	/// <summary>
	/// Lock overlays are offset by one from the character number: Locks[0] covers char01agent and
	/// Locks[3] covers char04agent.
	/// </summary>
	public GameObject[] Locks;

	/// <summary>
	/// Dialog opened by PlayButton when the chosen character is locked; OnOklocked closes it.
	/// </summary>
	public GameObject lockedDialog;

	public GameObject Purchase;

	public GameObject fail;

	public Text coins;

	private bool FirstTime;

	public GameObject MainCam;

	/// <summary>
	/// Per-character stat panels, toggled in step with cars, so this array needs at least as many
	/// entries as cars.
	/// </summary>
	public GameObject[] SpeedPArameters;

	public InAppStore store;

	void Start () 
	{
		// A saved "Done" value under this key hides the full-upgrade object when the scene starts.
		if(PlayerPrefs.GetString("cowboy_fullupgrade")=="Done")
			fullupgrade.SetActive(false);

		// Restores normal time, which DestinationSpot sets to 0 when the Horse reaches its goal.
		Time.timeScale=1;
		currentIndex = 0;
		FirstTime = false;
		coins.text=""+PlayerPrefs.GetInt("coin");
		// The first character is marked unlocked on every start, so selecting it never shows the
		// buy or unlock buttons.
		PlayerPrefs.SetString("char0agent","unlocked");
		// Once the "upgrade" flag is saved, all three purchase buttons start hidden.
		if(PlayerPrefs.GetString("upgrade")=="upgraded")
		{
			upgradebutton.SetActive(false);
			buybutton.SetActive(false);
			unlockbutton.SetActive(false);
		}

		// Each saved unlock hides its overlay; the Locks index is the character number minus one.
		if(PlayerPrefs.GetString("char01agent")=="unlocked")
		{
			Locks[0].SetActive(false);
		}

		if(PlayerPrefs.GetString("char02agent")=="unlocked")
		{
			Locks[1].SetActive(false);
		}

		if(PlayerPrefs.GetString("char03agent")=="unlocked")
		{
			Locks[2].SetActive(false);
		}

		if(PlayerPrefs.GetString("char04agent")=="unlocked")
		{
			Locks[3].SetActive(false);
		}
	}

	void Update () 
	{	
	}

	public void SwitchRight()
	{
		gameObject.GetComponent<AudioSource>().Play();

				// Clamps at the last car: with 5 cars and currentIndex 4 the index stays 4, and
				// the block below just re-activates cars[4] and deactivates cars[3].
				if(currentIndex < cars.Length-1)
				{
						currentIndex++;
				}
			
					if(currentIndex < cars.Length)
					{
						// Relies on currentIndex being at least 1 here, which holds whenever cars
						// has two or more entries.
						cars[currentIndex].SetActive(true);
						cars[currentIndex-1].SetActive(false);

						SpeedPArameters[currentIndex].SetActive(true);
						SpeedPArameters[currentIndex-1].SetActive(false);

						// Each branch matches the shown car by name: an unlocked car zeroes its
						// price label and hides buy and unlock, while a locked one shows both
						// buttons.
						if (cars [currentIndex].name.ToString () == "HorseRider Controller Humanoid") {

								if (PlayerPrefs.GetString ("char0agent") == "unlocked") {

										buybutton.SetActive (false);
										unlockbutton.SetActive (false);
										prices [0].text = "0";
				
								} else {

										buybutton.SetActive (true);
										unlockbutton.SetActive (true);
				
								}
						}
					   if (cars [currentIndex].name.ToString () == "char01agent") {
						
								if (PlayerPrefs.GetString ("char01agent") == "unlocked") {
										prices [1].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
								} else {
										buybutton.SetActive (true);
										unlockbutton.SetActive (true);
						
								}
						}
						if (cars [currentIndex].name.ToString () == "char02agent") {
						
								if (PlayerPrefs.GetString ("char02agent") == "unlocked") {
										prices [2].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);

						
								} else {
										buybutton.SetActive (true);
										unlockbutton.SetActive (true);

						
								}
						}
						if (cars [currentIndex].name.ToString () == "char03agent") {
						
								if (PlayerPrefs.GetString ("char03agent") == "unlocked") {
										prices [3].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
						
								} else {
										buybutton.SetActive (true);
										unlockbutton.SetActive (true);
						 
						
								}
						}
						if (cars [currentIndex].name.ToString () == "char04agent") {
						
								if (PlayerPrefs.GetString ("char04agent") == "unlocked") {
										prices [4].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
						
								} else {
										buybutton.SetActive (true);
										unlockbutton.SetActive (true);
						 
						
								}
						}
					}
			
		
	}
	
	public void SwitchLeft()
	{
		gameObject.GetComponent<AudioSource>().Play();
		
			// Clamps at zero: at index 0 the index stays 0, cars[0] is re-activated and cars[1] is
			// hidden.
			if(currentIndex > 0)
				{
						currentIndex--;
				}

						if(currentIndex < cars.Length)
						{
								// Mirrors SwitchRight by showing the car at the new index and
								// hiding the one to its right, so cars also needs at least two
								// entries here.
								cars[currentIndex].SetActive(true);
								cars[currentIndex+1].SetActive(false);

							SpeedPArameters[currentIndex].SetActive(true);
							SpeedPArameters[currentIndex+1].SetActive(false);

						if (cars [currentIndex].name.ToString () == "HorseRider Controller Humanoid") {

								if (PlayerPrefs.GetString ("char0agent") == "unlocked") {
										prices [0].text = "0";
									buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
								} else {
									buybutton.SetActive (true);
									unlockbutton.SetActive (true);
				
								}
						}
						if (cars [currentIndex].name.ToString () == "char01agent") {
						
								if (PlayerPrefs.GetString ("char01agent") == "unlocked") {
										prices [1].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
								} else {
									buybutton.SetActive (true);
									unlockbutton.SetActive (true);
						
								}
						}
						if (cars [currentIndex].name.ToString () == "char02agent") {
						
								if (PlayerPrefs.GetString ("char02agent") == "unlocked") {
										prices [2].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
						
								} else {
									buybutton.SetActive (true);
									unlockbutton.SetActive (true);
						
								}
						}
						if (cars [currentIndex].name.ToString () == "char03agent") {
						
								if (PlayerPrefs.GetString ("char03agent") == "unlocked") {
										prices [3].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
						
								} else {
									buybutton.SetActive (true);
									unlockbutton.SetActive (true);
						 
						
								}
						}
						if (cars [currentIndex].name.ToString () == "char04agent") {
						
								if (PlayerPrefs.GetString ("char04agent") == "unlocked") {
										prices [4].text = "0";
								buybutton.SetActive (false);
								unlockbutton.SetActive (false);
						
						
								} else {
									buybutton.SetActive (true);
									unlockbutton.SetActive (true);
						 
						
								}
						}
					
						}
		
	}
	
	/// <summary>
	/// Saves the shown car's name under "Truck" for later scenes. It then loads LevelSelection if
	/// that car is the first one or is unlocked; a locked car instead hides camera_ and opens
	/// lockedDialog.
	/// </summary>
	public void PlayButton()
	{
		gameObject.GetComponent<AudioSource>().Play();

		PlayerPrefs.SetString("Truck",cars[currentIndex].name.ToString());
		PlayerPrefs.Save(); 
		Debug.Log(PlayerPrefs.GetString("Truck"));

		if (PlayerPrefs.GetString ("Truck") == "HorseRider Controller Humanoid") {
			
			Application.LoadLevel("LevelSelection");
		}
		if(PlayerPrefs.GetString("Truck")=="char01agent")
		{
			if (PlayerPrefs.GetString ("char01agent") == "unlocked")
				Application.LoadLevel ("LevelSelection");
			else
			{
				camera_.SetActive(false);
				lockedDialog.SetActive(true);
			}
		}
		if (PlayerPrefs.GetString ("Truck") == "char02agent") {
			
			if (PlayerPrefs.GetString ("char02agent") == "unlocked")
				Application.LoadLevel ("LevelSelection");
			else
			{
				camera_.SetActive(false);
				lockedDialog.SetActive(true);
			}
		}
		if (PlayerPrefs.GetString ("Truck") == "char03agent") {
			
			if (PlayerPrefs.GetString ("char03agent") == "unlocked")
				Application.LoadLevel ("LevelSelection");
			else
			{
				camera_.SetActive(false);
				lockedDialog.SetActive(true);
			}
		}
		if (PlayerPrefs.GetString ("Truck") == "char04agent") {
			
			if (PlayerPrefs.GetString ("char04agent") == "unlocked")
				Application.LoadLevel ("LevelSelection");
			else
			{
				camera_.SetActive(false);
				lockedDialog.SetActive(true);
			}
		}

		// Unless the "remove" flag is 1, an interstitial ad is requested after the scene-load
		// call, whether the car was locked or not.
		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		}
	}
	
	public void BackButton()
	{
		gameObject.GetComponent<AudioSource>().Play();
		
		Application.LoadLevel("MainScreen");

		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		}
	}

	/// <summary>
	/// Closes the purchase-success dialog and restores camera_, undoing what OnBuy did on success.
	/// </summary>
	public void OnOkpurchase()
	{
		gameObject.GetComponent<AudioSource>().Play();

		camera_.SetActive(true);
		Purchase.SetActive(false);
	}
	public void OnOkfail()
	{
		gameObject.GetComponent<AudioSource>().Play();
		camera_.SetActive(true);
		fail.SetActive(false);
	}
	public void OnOklocked()
	{
		gameObject.GetComponent<AudioSource>().Play();
		camera_.SetActive(true);
		lockedDialog.SetActive(false);
	}
	/// <summary>
	/// Buys the shown car with coins. With 1000 coins on char02agent, the 700 price passes: 300
	/// coins remain, the lock and flag are cleared, and Purchase opens. On char03agent at 1500 the
	/// purchase fails, coins stay at 1000 and the fail dialog opens. The first character matches no
	/// branch, so nothing happens for it.
	/// </summary>
	public void OnBuy()
	{
		Debug.Log ("step0");
		gameObject.GetComponent<AudioSource>().Play();

		if (cars [currentIndex].name.ToString () == "char01agent") {

			Debug.Log("step1");
						// Prices are literals in each branch: 300, 700, 1500 and 3500 coins.
						if (PlayerPrefs.GetInt ("coin") >= 300) {
			Debug.Log("step2");
								Locks [0].SetActive (false);
								PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 300);
								Purchase.SetActive (true);
								camera_.SetActive (false);
				// Start, the switch methods and PlayButton all check this saved flag later.
				PlayerPrefs.SetString("char01agent","unlocked");
				// Refreshes the coin label from the stored value after the deduction.
				coins.text=""+PlayerPrefs.GetInt("coin");

						} else {
			Debug.Log("step3");
								camera_.SetActive (false);
					fail.SetActive (true);
						}
		}
		if (cars [currentIndex].name.ToString () == "char02agent") {
						

						if (PlayerPrefs.GetInt ("coin") >= 700) {
								Locks [1].SetActive (false);
								PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 700);
								Purchase.SetActive (true);
								camera_.SetActive (false);
				PlayerPrefs.SetString("char02agent","unlocked");
			coins.text = "" + PlayerPrefs.GetInt ("coin");
						} else {
								camera_.SetActive (false);
								fail.SetActive (true);
						}
				}
		if (cars [currentIndex].name.ToString () == "char03agent") {
						

						if (PlayerPrefs.GetInt ("coin") >= 1500) {
								Locks [2].SetActive (false);
								PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 1500);
								Purchase.SetActive (true);
								camera_.SetActive (false);
			PlayerPrefs.SetString("char03agent","unlocked");
			coins.text = "" + PlayerPrefs.GetInt ("coin");
						} else {
								camera_.SetActive (false);
								fail.SetActive (true);
						}
				}
		if (cars [currentIndex].name.ToString () == "char04agent") {
						

						if (PlayerPrefs.GetInt ("coin") >= 3500) {
								Locks [3].SetActive (false);
								PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 3500);
								Purchase.SetActive (true);
								camera_.SetActive (false);
			PlayerPrefs.SetString("char04agent","unlocked");
			coins.text = "" + PlayerPrefs.GetInt ("coin");
						} else {
								camera_.SetActive (false);
								fail.SetActive (true);
						}
				}
		}
		
		/// <summary>
		/// Hides every lock overlay and saves all four character flags as unlocked, then hides the
		/// upgrade, buy and unlock buttons in this scene.
		/// </summary>
		public void OnUpgradeAll()
		{
		 gameObject.GetComponent<AudioSource>().Play();

			foreach(GameObject locks in Locks)
			{
				locks.SetActive(false);
			}
		PlayerPrefs.SetString("char01agent","unlocked");
		PlayerPrefs.SetString("char02agent","unlocked");
		PlayerPrefs.SetString("char03agent","unlocked");
		PlayerPrefs.SetString("char04agent","unlocked");

		upgradebutton.SetActive(false);
		buybutton.SetActive(false);
		unlockbutton.SetActive(false);
		}

	/// <summary>
	/// Passes the shown car's name to store.purchaseInApp; the first character matches no branch,
	/// so nothing is sent for it.
	/// </summary>
	public void OnUnlockNow()
	{
		if (cars [currentIndex].name.ToString () == "char01agent") {
			
			store.purchaseInApp("char01agent");
		}
		if (cars [currentIndex].name.ToString () == "char02agent") {
			
			store.purchaseInApp("char02agent");
			
		}
		if (cars [currentIndex].name.ToString () == "char03agent") {
			
			store.purchaseInApp("char03agent");
		}
		if (cars [currentIndex].name.ToString () == "char04agent") {
			
			store.purchaseInApp("char04agent");
		}
		
	}


	
}
