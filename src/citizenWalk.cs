using UnityEngine;

public class citizenWalk : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Animator>().SetBool("citizenwalk",true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
