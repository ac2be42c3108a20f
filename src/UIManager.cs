/*
 * Runs the in-game HUD and resets the shared GameVariables for each level. Start copies the
 * level's objective count from objective_ref, clears the per-run counters, fills the magazine to
 * 8, and picks the friend group OnFriends will reveal. Update refills an empty magazine, restores
 * the bullet icons half a second later, and shows progress as done/total. The button handlers
 * switch between the joystick and aiming views, swap pistol and rifle, pause and resume through
 * Time.timeScale, and load the summary, home or end scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;
using Object=UnityEngine.Object;

public class UIManager : MonoBehaviour
{
    public GameObject switchbutton;
    public Text killed;
    public GameObject objectivedialog;
    public GameObject PauseDialoge;
    public Text Levelcoins;
    public GameObject[] bulletes;
    public GameObject gun1;
    public GameObject gun2;
    public GameObject gun3;
    public GameObject gun4;
    public GameObject joystickbackground;

    /// <summary>
    /// array holds the current level's friend group, set in Start on levels 2, 3, 5, 7 and 9;
    /// OnFriends reads its first element.
    /// </summary>
    public GameObject[] array;
    public GameObject friendbutton;

    public GameObject freelookcamera;
    public GameObject[] level5_friends;
    public GameObject[] level7_friends;
    public GameObject[] level3_friends;
    public GameObject[] level9_friends;
    public GameObject[] friends;

    public GameObject fire_rifel;
    public GameObject switchweaponbutton;
    public GameObject rifel;
    public GameObject touchpanel;
    public GameObject jostick;
    public ThirdPersonCharacter character;
    public ThirdPersonUserControl controller;
    public GameObject cowboy;
    public GameObject firebutton;
    public GameObject gun;
    public GameObject cam;
    public GameObject crosair;
    /// <summary>
    /// isSwitch is true in the aiming view; isrifel is true while the rifle is out and is reset
    /// whenever aiming starts.
    /// </summary>
    bool isSwitch;
    bool isrifel;
    // Use this for initialization

    void Awake()
    {
        // Loads the interstitial that OnRestart and OnHome later show; all three skip the ad when
        // "remove" is 1.
        if (PlayerPrefs.GetInt("remove") != 1)
        { 
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
    }

    void Start()
    {
		if (PlayerPrefs.GetInt("remove") != 1)
		{
			MoPubAds.hideBanner(true);
		}
        // Copies the level's starting objective count into the live counter, which
        // MissionHandler.Update treats as finished at zero.
        GameVariables.objectives[PlayerPrefs.GetInt("LevelNo")]
		= GameVariables.objective_ref[PlayerPrefs.GetInt("LevelNo")];
        GameVariables.isDestinationSpot = false;
        GameVariables.isfriend = false;
        // Restores normal speed, because OnPause sets the scale to 0, OnFriends sets it to 0.5,
        // and timeScale persists across scene loads.
        Time.timeScale = 1;
        GameVariables.horseReached = false;
        GameVariables.BulleteFired = 0;
        GameVariables.bulletehits = 0;
        GameVariables.magazen = 8;
        GameVariables.LevelCoins = 0;

        if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
            array = friends;
        }
        if (PlayerPrefs.GetInt("LevelNo") == 3)
        {
            array = level3_friends;
        }
        if (PlayerPrefs.GetInt("LevelNo") == 5)
        {
            array = level5_friends;
        }
        if (PlayerPrefs.GetInt("LevelNo") == 7)
        {
            array = level7_friends;
        }
        if (PlayerPrefs.GetInt("LevelNo") == 9)
        {
            array = level9_friends;
        }
    }

	IEnumerator relod (float t)
	{
		yield return new WaitForSeconds (t);
		foreach (GameObject g in bulletes) {
			g.SetActive (true);
		}

	}

    // Update is called once per frame
    void Update()
    {
        // Only the count is reset at once; the icons come back 0.5 s later through relod.
        if (GameVariables.magazen == 0)
        {
			GameVariables.magazen = 8;
			StartCoroutine (relod (0.5f));

        }
        // Shows progress as done over total: with objective_ref at 5 and 2 left, the text reads
        // 3/5.
        killed.text = GameVariables.objective_ref[PlayerPrefs.GetInt("LevelNo")] -
            GameVariables.objectives[PlayerPrefs.GetInt("LevelNo")] + "/" +
                GameVariables.objective_ref[PlayerPrefs.GetInt("LevelNo")];
        Levelcoins.text = string.Empty + GameVariables.LevelCoins;
    }

    public void OnFire()
    {
        // This handler only sets the cowboy's Shoot trigger and spends no rounds.
        if (GameVariables.magazen != 0)
        {
            cowboy.GetComponent<Animator>().SetTrigger("Shoot");
        }
    }

    public void OnSwitchWeapon()
    {
        gameObject.GetComponent<AudioSource>().Play();
        // Each press flips the view. Entering the aiming view resets isrifel, so the next OnSwith
        // brings out the rifle.
        isSwitch = !isSwitch;
        if (isSwitch)
        {
            isrifel = false;
            touchpanel.SetActive(true);
            GameVariables.isswitchpressed = false;
            jostick.GetComponent<Image>().enabled = false;
            joystickbackground.GetComponent<Image>().enabled = false;

            firebutton.SetActive(true);
            crosair.SetActive(true);
            gun1.SetActive(true);
            gun2.SetActive(true);
            gun3.SetActive(true);
            gun4.SetActive(true);
            gun.SetActive(true);
            cam.GetComponent<Camera>().fieldOfView = 30;
        }
        else
        {
            jostick.GetComponent<Image>().enabled = true;
            joystickbackground.GetComponent<Image>().enabled = true;
            touchpanel.SetActive(false);
            GameVariables.isswitchpressed = true;
            firebutton.SetActive(false);
            crosair.SetActive(false);
            gun1.SetActive(false);
            gun2.SetActive(false);
            gun3.SetActive(false);
            gun4.SetActive(false);
            gun.SetActive(false);
            cam.GetComponent<Camera>().fieldOfView = 42;
            fire_rifel.SetActive(false);
            rifel.SetActive(false);
        }
    }

    public void OnSwith()
    {
        gameObject.GetComponent<AudioSource>().Play();
        isrifel = !isrifel;
        if (isrifel)
        {
            gun.SetActive(false);
            rifel.SetActive(true);
            firebutton.SetActive(false);
            fire_rifel.SetActive(true);
        }
        else
        {
            gun.SetActive(true);
            rifel.SetActive(false);
            firebutton.SetActive(true);
            fire_rifel.SetActive(false);
        }
    }

    public void OnRestart()
    {
        gameObject.GetComponent<AudioSource>().Play();
        // Application.LoadLevel completes in the next frame, so the ad call below still runs.
        Application.LoadLevel("summery");
		if (PlayerPrefs.GetInt("remove") != 1)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
    }

    public void OnPause()
    {
        gameObject.GetComponent<AudioSource>().Play();
        PauseDialoge.SetActive(true);
        // WaitForSeconds uses scaled time, so relod and afterfriends stall until OnResume sets the
        // scale back to 1.
        Time.timeScale = 0;
    }

    public void OnResume()
    {
        gameObject.GetComponent<AudioSource>().Play();
        PauseDialoge.SetActive(false);
        Time.timeScale = 1;
    }

    public void OnReload()
    {
        gameObject.GetComponent<AudioSource>().Play();
        // A manual reload refills the count and all icons at once, unlike the delayed refill in
        // Update.
        GameVariables.magazen = 8;
        foreach (GameObject bullete in bulletes)
        {
            bullete.SetActive(true);
        }
    }

    public void OnHome()
    {
        gameObject.GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainScreen");
		if (PlayerPrefs.GetInt("remove") != 1)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}

    }

    public void OnFriends()
    {
        friendbutton.GetComponent<Image>().enabled = false;
        switchbutton.GetComponent<Image>().enabled = false;
        switchbutton.SetActive(false);
        crosair.SetActive(false);
        firebutton.SetActive(false);
        jostick.GetComponent<Image>().enabled = false;
        joystickbackground.GetComponent<Image>().enabled = false;
        gameObject.GetComponent<AudioSource>().Play();
        cowboy.SetActive(false);
        // The follow camera tracks the Rider Controller Humanoid child of the first friend in
        // array.
        freelookcamera.GetComponent<SmoothFollow>().target = array[0].transform.FindChild("Rider Controller Humanoid");
        cam.GetComponent<Camera>().fieldOfView = 60;
        // At half speed, the 4-second wait in afterfriends lasts about 8 real seconds before
        // gameend loads.
        Time.timeScale = 0.5f;
        foreach (GameObject go in array)
        {
            go.SetActive(true);

        }
        StartCoroutine(afterfriends(4));
    }

    IEnumerator afterfriends(float t)
    {
        yield return new WaitForSeconds(t);

        GameVariables.status = GameVariables.gamestatus.levelcomplete;
        Application.LoadLevel("gameend");
    }

    public void OnPlay()
    {
        gameObject.GetComponent<AudioSource>().Play();
        objectivedialog.SetActive(false);

    }



}
