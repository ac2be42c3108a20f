/*
 * Main menu. Awake sets up the MoPub banner and preloads the selection interstitial unless
 * "remove" equals 1, and Start then shows or hides the banner to match. It also handles the play
 * and more-apps buttons and the Escape exit dialog.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
	
	public GameObject exitdialog,removeadds;

	void Awake(){

		// Awake runs before Start, so the banner is set up before Start calls hideBanner on it.
		if (PlayerPrefs.GetInt ("remove") != 1) {
						MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
						MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
				}
	}
	void Start () {
		Time.timeScale=1f;
		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.hideBanner(false);	
		}

		if (PlayerPrefs.GetInt ("remove") == 1) {
			MoPubAds.hideBanner(true);	
			removeadds.SetActive(false);
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		
		{
			
			exitdialog.SetActive(true);
		}
	}
	
	public void Play()
	{
		GetComponent<AudioSource>().Play ();
		Application.LoadLevel ("charecterselection");
		
	}
	
	public void OnMore()
	{
		GetComponent<AudioSource>().Play ();
		AGameUtils.moreAppsLink();
		
	}
	
	public void OnYes()
	{
		GetComponent<AudioSource>().Play ();
		Application.Quit();
		
	}
	
	public void OnNo()
	{
		GetComponent<AudioSource>().Play ();
		exitdialog.SetActive(false);
		
	}
}
