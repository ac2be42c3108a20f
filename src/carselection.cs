/*
 * Car-selection screen. A carval counter steps through four car models with one shown at a time,
 * and the chosen car's number is saved to the "carindex" PlayerPrefs key. It also loads the next
 * scene behind a loading panel.
 */
using UnityEngine;

public class carselection : MonoBehaviour {
	public int carval;
	public GameObject car1,car2,car3,car4;
	public GameObject car1pos,car2pos,car3pos;
	public GameObject laoading ; 
    public AudioSource asCLick;

	// Use this for initialization
	void Start () {
		// Restores normal time flow if an earlier scene left it scaled, and defaults the selection
		// to car 1.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("carindex", 1);
		PlayerPrefs.Save ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void reset(){
		
	}
	public void car_selection_right(){
		
		Debug.Log ("carval " + carval);
		// carval 0 means no car has been stepped to yet. Right moves 0→1 up to 3→4, and at 4
		// nothing happens. The saved carindex equals the new carval; for example, from 2 the third
		// car shows and carindex becomes 3.
		if (carval == 0) {
			reset();
			car4.SetActive(false);
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			
			
			carval=carval+1;
			PlayerPrefs.SetInt("carindex",1);
			PlayerPrefs.Save();
			// Each branch returns so that raising carval cannot also trigger the next branch in
			// the same call.
			return;
		}
		if (carval == 1) {
			reset();
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			car4.SetActive(false);
			carval=carval+1;
			PlayerPrefs.SetInt("carindex",2);
			PlayerPrefs.Save();
			return;
		}
		if (carval == 2) {
			reset();
			car1.SetActive(false);
			car2.SetActive(false);
			car4.SetActive(false);
			car3.SetActive(true);
			carval=carval+1;
			PlayerPrefs.SetInt("carindex",3);
			PlayerPrefs.Save();
			return;
		}
		if (carval == 3) {
			reset();
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(true);

			carval=carval+1;
			PlayerPrefs.SetInt("carindex",4);
			PlayerPrefs.Save();
			return;
		}

		
		
	}
		public void car_selection_left(){
		
		Debug.Log ("carval +" + carval);
		// Left only acts from 2, 3 or 4, so carval does not drop below 1 through this method.
		if (carval == 2) {
			reset();
			car1.SetActive(true);
			car2.SetActive(false);
			car3.SetActive(false);
			
			carval=carval-1;
			PlayerPrefs.SetInt("carindex",1);
			PlayerPrefs.Save();
			
			return;
		}
		if (carval == 3) {
			reset();
			car1.SetActive(false);
			car2.SetActive(true);
			car3.SetActive(false);
			
			
			
			
			carval=carval-1;
			PlayerPrefs.SetInt("carindex",2);
			PlayerPrefs.Save();
			return;
		}
		if (carval == 4) {
			reset();
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(true);
			car4.SetActive(false);
			
			
			
			carval=carval-1;
			PlayerPrefs.SetInt("carindex",3);
			PlayerPrefs.Save();
			return;
		}
		
		
	}
	
	public void LoadLevel(int val)
	{
        asCLick.Play();
		// Code after LoadLevel still runs in this frame, so the loading panel and hidden cars show
		// while the scene changes.
		Application.LoadLevel(val);
		laoading.SetActive(true);
		car1.SetActive(false);
		car2.SetActive(false);
		car3.SetActive(false);
	}
}
