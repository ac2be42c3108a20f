using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour: Start is empty, so attaching it changes nothing at runtime.
/// </summary>
public class SetCurrentLevelText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	


} //class
