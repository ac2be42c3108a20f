/*
 * Activates one character model at startup, gives the Animator that character's avatar, and for
 * the four agent characters sets a player tag, all chosen by the string saved under the "Truck"
 * preference key.
 */
using UnityEngine;

public class CharecterHandler : MonoBehaviour {

	public GameObject[] charecters;
	public Avatar[] avatars;

	void Start () {
		// Index n in both arrays must belong to the same character; a value matching no branch
		// leaves every model inactive and the avatar and tag unchanged.
		if (PlayerPrefs.GetString ("Truck") == "HorseRider Controller Humanoid") {
			charecters [0].SetActive (true);
			GetComponent<Animator> ().avatar = avatars [0];
		}
		if (PlayerPrefs.GetString ("Truck") == "char01agent") {
			charecters [1].SetActive (true);
			GetComponent<Animator> ().avatar = avatars [1];
			gameObject.tag = "Player1";
		}
		if (PlayerPrefs.GetString ("Truck") == "char02agent") {
			charecters [2].SetActive (true);
			GetComponent<Animator> ().avatar = avatars [2];
			gameObject.tag = "Player2";
		}
		if (PlayerPrefs.GetString ("Truck") == "char03agent") {
			charecters [3].SetActive (true);
			GetComponent<Animator> ().avatar = avatars [3];
			gameObject.tag = "Player3";
		}
		if (PlayerPrefs.GetString ("Truck") == "char04agent") {
			charecters [4].SetActive (true);
			GetComponent<Animator> ().avatar = avatars [4];
			gameObject.tag = "Player4";
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
