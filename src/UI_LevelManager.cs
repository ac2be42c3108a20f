/*
 * Two level-selection screens that keep the chosen level in the "LevelNo" PlayerPrefs key and
 * compare it with "UnLockedLevels" to show or hide a lock overlay. Templete2 steps through levels
 * with forward and backward buttons and swaps the displayed sprite. Templete3 picks a level from a
 * clicked button, whose sibling index gives the level number. Both seed "UnLockedLevels" from
 * GameConfigurations on first entry, and both open a locked dialog instead of loading the next
 * scene when the chosen level is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelManager_Templete2 : MonoBehaviour {

	public GameObject lockedDialog;
	public GameObject Level_Image_Display;
	public Sprite[] NormalImages;

	// Use this for initialization
	void Start () {
		// The shown level goes back to 1 each time this screen starts.
		PlayerPrefs.SetInt("LevelNo",1);
		// GetInt returns 0 for a missing key, so a zero here means the unlock count was never
		// saved.
		if(PlayerPrefs.GetInt("UnLockedLevels") == 0)
		{
			PlayerPrefs.SetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart);
			
		}
		if(PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt("LevelNo"))
		{
			// Child 0 of the display is the lock overlay; level 1 is unlocked whenever at least
			// one level is unlocked.
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = false;

		}
	}


	public void OnForward()
	{
		// Stops at TotalLevels. NormalImages is indexed by LevelNo-1, so moving to level 3 shows
		// NormalImages[2].
		if(PlayerPrefs.GetInt("LevelNo")<GameConfigurations.TotalLevels)
		{
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo")+1);
			Level_Image_Display.GetComponent<Image>().sprite = NormalImages[PlayerPrefs.GetInt("LevelNo")-1];
			LevelLock();
		}

    }

	public void OnBackward()
	{
		if(PlayerPrefs.GetInt("LevelNo")>1)
		{
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo")-1);
			Level_Image_Display.GetComponent<Image>().sprite = NormalImages[PlayerPrefs.GetInt("LevelNo")-1];
			LevelLock();
		}
	}

	public void OnSelect()
	{
		// The locked state is read back from the Image on the object named Level_Locked, so
		// LevelLock or Start must already have set that Image for the current level.
		if(!GameObject.Find("Level_Locked").GetComponent<Image>().enabled)
			Application.LoadLevel("GamePlay");
		else
		{
			lockedDialog.SetActive(true);
		}
	}

	void LevelLock()
	{
		if(PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt("LevelNo"))
		{

			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = false;
		}
		else
		{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = true;

		}
	}

	public void OnBack()
    {
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
    }

	public void OnOK()
	{
		lockedDialog.SetActive(false);
	}
}

public class UI_LevelManager_Templete3 : MonoBehaviour {
	
	public Text coins;
	public GameObject[] popUps;
	public GameObject lockedDialog;
	public GameObject Level_Image_Display;
	public GameObject Level_Obj_Text;

	
	public Sprite[] NormalImages;
	
	
	public GameObject[] levelNumbers;
	private int selectedLevel=1;
	
	/// <summary>
	/// Indexed by the clicked button's sibling index, so it holds one entry for each of the ten
	/// level buttons.
	/// </summary>
	string[] obj_Text = new string[]{
		"Hello This is level one objectives",
		"Hello This is level two objectives",
		"Hello This is level three objectives",
		"Hello This is level four objectives",
		"Hello This is level five objectives",
		"Hello This is level six objectives",
		"Hello This is level seven objectives",
		"Hello This is level eight objectives",
		"Hello This is level nine objectives",
		"Hello This is level ten objectives"
	};
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("LevelNo",1);
		if(PlayerPrefs.GetInt("UnLockedLevels") == 0)
		{
			PlayerPrefs.SetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart);
			
		}
		
		coins.text = string.Empty+ PlayerPrefs.GetInt("coin");
		// Hides the lock overlay (child 0) on the first UnLockedLevels buttons. With 3 unlocked,
		// buttons 0 to 2 are shown as open.
		for(int i=0; i<PlayerPrefs.GetInt("UnLockedLevels");i++){
			levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false);
			
			
		}

	}

	public void selectLevel(Image clickedLevel){

		GetComponent<AudioSource>().Play ();

		// Sibling index is zero-based, so the first button gives level 1.
		selectedLevel = clickedLevel.transform.GetSiblingIndex () + 1;
		foreach (GameObject go in popUps) {
			go.SetActive (false);
		}
		PlayerPrefs.SetInt("LevelNo", selectedLevel);
		Level_Obj_Text.GetComponent<Text>().text = obj_Text[clickedLevel.transform.GetSiblingIndex ()];
		
		if(selectedLevel<=PlayerPrefs.GetInt("UnLockedLevels")){

			// All popups are hidden first, so only the popup for the unlocked level (index
			// selectedLevel-1) stays open.
			popUps[selectedLevel-1].SetActive(true);
			clickedLevel.rectTransform.GetChild(0).gameObject.SetActive(false);
			Level_Image_Display.transform.GetChild(0).gameObject.SetActive(false);

		}
		else {
			clickedLevel.rectTransform.GetChild(0).gameObject.SetActive(true);
			Level_Image_Display.transform.GetChild(0).gameObject.SetActive(true);

		}
	}
	public void OnSelect(){
		GetComponent<AudioSource>().Play ();
		// Uses the overlay state that Start or selectLevel last set on the chosen button.
		if(!levelNumbers[selectedLevel-1].transform.GetChild(0).transform.gameObject.activeSelf)
			Application.LoadLevel("summery");
		
		else
		{
			lockedDialog.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same check as Templete2's LevelLock, with a click sound added.
	/// </summary>
	void LevelLock(){
		GetComponent<AudioSource>().Play ();

		if(PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt("LevelNo"))
		{
			
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = false;
		}
		else
		{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = true;
			
		}
	}
	
	public void OnBack(){
		GetComponent<AudioSource>().Play ();
		Application.LoadLevel("charecterselection");

	}
	
	public void OnOK(){
		GetComponent<AudioSource>().Play ();
		lockedDialog.SetActive(false);
	}

	void ObjectivesText(){


	}
}
