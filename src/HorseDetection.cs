/*
 * Reacts when this object's trigger meets a collider tagged "Horse": it hides horserun and both
 * joystick images, sets GameVariables.horseReached, and shows the mount button with its animation
 * playing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class HorseDetection : MonoBehaviour {
	public GameObject mountbutton;
	public GameObject joystick;
	public GameObject joysticbackground;
	public GameObject horserun;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		



	}
	void OnTriggerEnter(Collider other)
	{
		
		if (other.tag == "Horse") {
			horserun.SetActive(false);
			joystick.GetComponent<Image> ().enabled = false;
			joysticbackground.GetComponent<Image> ().enabled = false;
			GameVariables.horseReached = true;
			mountbutton.GetComponent<Animation> ().Play ();
			mountbutton.SetActive (true);
		}

	}
}
