/*
 * Maps keys to Animator parameters. Holding Up or RightShift sets walk or run, and releasing the
 * key clears it. Releasing Space, F or M fires the forward, shoot and mount triggers.
 */
using UnityEngine;

public class smoo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// GetKey is true on every frame the key is held, so walk is set and logged each frame.
		if(Input.GetKey (KeyCode.UpArrow)){
			Debug.Log("walking");
			gameObject.GetComponent<Animator>().SetBool("walk",true);
			
			
		}
		if(Input.GetKeyUp(KeyCode.UpArrow)){
			
			gameObject.GetComponent<Animator>().SetBool("walk",false);
			
			
		}
		if(Input.GetKeyUp (KeyCode.Space)){
			gameObject.GetComponent<Animator>().SetTrigger("forward");
			
			
		}
		if(Input.GetKey (KeyCode.RightShift)){
			gameObject.GetComponent<Animator>().SetBool("run",true);
			
			
		}
		if(Input.GetKeyUp (KeyCode.RightShift)){
			
			gameObject.GetComponent<Animator>().SetBool("run",false);
			
			
		}
		
		if(Input.GetKeyUp(KeyCode.F)){
			
			gameObject.GetComponent<Animator>().SetTrigger("shoot");
			
		}
		if(Input.GetKeyUp(KeyCode.M)){
			
			gameObject.GetComponent<Animator>().SetTrigger("mount");
			
		}
	}
}
