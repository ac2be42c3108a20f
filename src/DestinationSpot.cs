using UnityEngine;

public class DestinationSpot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Horse") {

			GameVariables.isDestinationSpot = true;
			Time.timeScale = 0;
		} 
	}
}
