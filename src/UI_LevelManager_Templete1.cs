/*
 * Drives the level-select screen. Start seeds LevelNo and the unlock count, GetlevelSetImage
 * records a tapped level when it is unlocked, and OnPlay loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelManager_Templete1 : MonoBehaviour
{
    public GameObject lockedPanel;
    public Sprite[] NormalImages, PressedImages;
    public GameObject[] levelNumbers;

    // Use this for initialization
    void Start()
    {
        setDefaultLevel();
    }

    void setDefaultLevel()
    {
        // LevelNo resets to 1 on every visit, so pressing play without tapping a level plays level
        // 1.
        PlayerPrefs.SetInt("LevelNo", 1);
        // Zero means no unlock count is stored yet, so it is seeded from
        // GameConfigurations.UnlockedLevelsAtStart.
        if (PlayerPrefs.GetInt("UnLockedLevels") == 0)
        {
            PlayerPrefs.SetInt("UnLockedLevels", GameConfigurations.UnlockedLevelsAtStart);
        }
        Debug.Log("Unlocked level are :" + PlayerPrefs.GetInt("UnLockedLevels"));
        if (PlayerPrefs.GetInt("LevelNo") <= PlayerPrefs.GetInt("UnLockedLevels"))
        {

            for (int i = 0; i < PlayerPrefs.GetInt("UnLockedLevels"); i++)
            {
                // Hides child 0 of each unlocked button; with 3 unlocked, buttons 0 to 2 lose it.
                levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    public void GetlevelSetImage(Image ClickedImage)
    {
        for (int i = 0; i < levelNumbers.Length; i++)
        {
            levelNumbers[i].GetComponent<Image>().sprite = NormalImages[i];
        }
        // A button's sibling index plus one is its level number, so the fourth button is level 4
        // and needs UnLockedLevels of at least 4.
        if (ClickedImage.transform.GetSiblingIndex() + 1 <= PlayerPrefs.GetInt("UnLockedLevels"))
        {
            ClickedImage.sprite = PressedImages[ClickedImage.transform.GetSiblingIndex()];
            PlayerPrefs.SetInt("LevelNo", ClickedImage.transform.GetSiblingIndex() + 1);
        }
        else
        {
            lockedPanel.SetActive(true);
        }
    }

    public void OnOK()
    {
        lockedPanel.SetActive(false);
    }

    public void OnBack()
    {
        Debug.Log("on Back is called");
        Application.LoadLevel("charecterselection");
    }

    public void OnPlay()
    {
        Debug.Log("on Play is called && loading level :" + PlayerPrefs.GetInt("LevelNo", 0));
        Application.LoadLevel("GamePlay");
    }
}
