/*
 * Holds handlers for menu buttons: scene loads, quitting, rating and feedback links, and showing,
 * hiding or toggling objects passed in as arguments. The handlers share no state beyond
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIButtonHelper : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The banner is hidden whenever "remove" is not 1, which includes the 0 returned for an
        // unset key.
        if (PlayerPrefs.GetInt("remove") != 1)
        {
            MoPubAds.hideBanner(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void feedBack()
    {
        AGameUtils.SendFeedbackMail();
    }

    public void Load_Level(int load_level)
    {
        Debug.Log("[UIButtonHelper]           Load_Level");
        Application.LoadLevel(load_level);
    }

    public void More_Apps()
    {
        Debug.Log("[UIButtonHelper]           More_Apps");
        AGameUtils.moreAppsLink();
    }

    public void RateUs()
    {
        Debug.Log("[UIButtonHelper]           RateUs");
        AGameUtils.rateUsLink();
    }

    public void Rate_Us(GameObject Rate_us_dialogue, GameObject GameOver_Dilogue)
    {
        Debug.Log("[UIButtonHelper]           Rate_Us");
        // Stores "rated" under "rateUs" and saves at once, then swaps the rate dialog for the
        // game-over dialog.
        PlayerPrefs.SetString("rateUs", "rated");
        PlayerPrefs.Save();
        GameOver_Dilogue.SetActive(true);
        Rate_us_dialogue.SetActive(false);
    }

    public void Exit_Yes()
    {
        Debug.Log("[UIButtonHelper]           Exit_Yes");
        Application.Quit();
    }

    public void Exit_No(GameObject Exit_Dilougue)
    {
        Debug.Log("[UIButtonHelper]           Exit_No");
        Exit_Dilougue.SetActive(false);
    }

    public void LoadNext_Level(int load_level)
    {
        Debug.Log("[UIButtonHelper]           LoadNext_Level");
        // When LevelNo equals TotalLevels it wraps to 1; otherwise it steps forward, so 4 becomes
        // 5. The scene at index load_level then loads.
        if (PlayerPrefs.GetInt("LevelNo") == GameConfigurations.TotalLevels)
        {
            PlayerPrefs.SetInt("LevelNo", 1);
        }
        else
        {
            PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
        }

        Application.LoadLevel(load_level);
    }

    public void Toggle_GameObject_ActiveState(GameObject go)
    {
        Debug.Log("[UIButtonHelper]           Toggle_GameObject_ActiveState");
        // This flips activeSelf, so the child of an inactive parent changes its own flag but stays
        // hidden.
        go.SetActive(!go.activeSelf);
    }

    public void Restart_Level(GameObject next)
    {
        Debug.Log("[UIButtonHelper]           Restart_Level");
        next.SetActive(true);
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void SetActive_True(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetActive_False(GameObject obj)
    {
        obj.SetActive(false);
    }
}
