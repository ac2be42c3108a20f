/*
 * Result screen for a finished round, driven by GameVariables. On a completed level it unlocks the
 * next one, adds a coin bonus by level number, shows the next button and opens a rate-us dialog
 * every third completion. On game over it shows the game-over panel instead. It then fills in the
 * round's stats and adds the round's coins to the saved "coin" total. The buttons leave for level
 * selection, the replay scene or home, and each shows an interstitial ad unless "remove" equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameendhandler : MonoBehaviour {

	public GameObject removeads;
	public GameObject home,loading,gameover,gamecomplete,nextbutton,rateusdialog;
	public Text score,bfired,hits,accuraccy;
	public Text coins;
	
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1f;
		
		if(GameVariables.status==GameVariables.gamestatus.levelcomplete){

			// Unlocks only when the finished level is the highest one unlocked and not the last
			// level, so replaying an earlier level unlocks nothing. For example, with 4 unlocked,
			// finishing level 4 raises the count to 5.
			if(PlayerPrefs.GetInt("UnLockedLevels")== PlayerPrefs.GetInt("LevelNo") && PlayerPrefs.GetInt("LevelNo")!=GameConfigurations.TotalLevels){
				PlayerPrefs.SetInt("UnLockedLevels",PlayerPrefs.GetInt("UnLockedLevels")+1);
			}


			// This counter is static on GameVariables, so it carries across result screens and
			// goes back to 0 once it reaches 3.
			GameVariables.gamecompletecounter++;
			
			if(GameVariables.gamecompletecounter == 3){
				rateusdialog.SetActive(true);
				GameVariables.gamecompletecounter = 0;
			}

			if(PlayerPrefs.GetInt("LevelNo")!=GameConfigurations.TotalLevels){
				nextbutton.SetActive(true);
			}

			gamecomplete.SetActive(true);

			print("remove" + PlayerPrefs.GetInt("remove"));
			// The bonus is added to LevelCoins, which may already hold coins from play. Levels
			// outside 1 to 10 get 20.
			switch(PlayerPrefs.GetInt("LevelNo")){
			case 1: GameVariables.LevelCoins += 20;
				break;
			case 2: GameVariables.LevelCoins += 50;
				break;
			case 3: GameVariables.LevelCoins += 10;
				break;
			case 4: GameVariables.LevelCoins += 50;
				break;
			case 5: GameVariables.LevelCoins += 50;
				break;
			case 6: GameVariables.LevelCoins += 200;
				break;
			case 7: GameVariables.LevelCoins += 200;
				break;
			case 8: GameVariables.LevelCoins += 300;
				break;
			case 9: GameVariables.LevelCoins += 250;
				break;
			case 10: GameVariables.LevelCoins += 300;
				break;
			default: GameVariables.LevelCoins += 20;
				break;

			}


		}
		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.hideBanner (false);
		}

		if (PlayerPrefs.GetInt ("remove") == 1) {

			removeads.SetActive (false);
			print ("reoveads");
		}


        if (GameVariables.status == GameVariables.gamestatus.gameover)
        {
            // On game over there is no next level, so the home button takes the next button's
            // place.
            home.transform.position = nextbutton.transform.position;
            gameover.SetActive(true);
        }
		
		
		score.text=string.Empty+ GameVariables.LevelCoins;
		bfired.text=string.Empty+ GameVariables.BulleteFired;
		hits.text=string.Empty+ GameVariables.bulletehits;
		// Skipped when nothing was fired, to avoid dividing by zero. The cast truncates: 2 hits of
		// 3 shots shows 66%.
		if(GameVariables.BulleteFired!=0)
		accuraccy.text=string.Empty+(int)(100f*GameVariables.bulletehits/GameVariables.BulleteFired)+"%";

		
		// Runs on every entry, game over included, so the saved total grows by whatever LevelCoins
		// holds.
		PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+GameVariables.LevelCoins);
		coins.text=string.Empty+ PlayerPrefs.GetInt("coin");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnNext(){

		GetComponent<AudioSource>().Play ();
		Application.LoadLevel("LevelSelection");
		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
			
		}
		

	}

	public void OnRestart(){
		GetComponent<AudioSource>().Play ();

		Application.LoadLevel("summery");
		loading.SetActive(true);
		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
			
		}


	}

	public void OnHome(){
		GetComponent<AudioSource>().Play ();

		Application.LoadLevel("MainScreen");
		if (PlayerPrefs.GetInt ("remove") != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
			
		}
		
	}

	//Rate Us
	
	public void OnReview()
	{
		GetComponent<AudioSource>().Play ();
		AGameUtils.rateUsLink();
		rateusdialog.SetActive(false);
		
	}
	public void OnClose(){
		GetComponent<AudioSource>().Play ();
		rateusdialog.SetActive(false);
		
	}


	public void OnFeedBack()
	{
		GetComponent<AudioSource>().Play ();
		AGameUtils.SendFeedbackMail();
		rateusdialog.SetActive(false);
		
	}
}
