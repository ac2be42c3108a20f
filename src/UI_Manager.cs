/*
 * Button handlers for the main menu and the mode-selection screen that change scenes by name.
 * Pressing Escape on any frame opens the exit dialog, and the more-apps button passes the request
 * to AGameUtils.
 */
using UnityEngine;

public class UI_Manager : MonoBehaviour {

	public GameObject exitDialog;

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			exitDialog.SetActive(true);
		}
	
	}

	public void PlayButton_MainMenu()
	{
		Application.LoadLevel("ModeSelection");
	}

	public void MoreApps()
	{
		Debug.Log("more Apps button");
		AGameUtils.moreAppsLink();
	}

	public void CareerMode()
	{
		Application.LoadLevel("LevelSelection");
	}

	public void FreeDriveMode()
	{
		Application.LoadLevel("GamePlay");
	}

	public void ModeSelection_Back()
	{
		Application.LoadLevel("MainMenu");
	}
}
