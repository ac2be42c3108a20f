using UnityEngine;

public class walking_animation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Animator>().SetBool("walk",true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
