/*
 * When a collider tagged EnemyBullete hits this object, its child named impactFlesh is shown for
 * half a second.
 */
using UnityEngine;
using System.Collections;

public class buletecollisiondetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="EnemyBullete")
		{
			gameObject.transform.FindChild("impactFlesh").gameObject.SetActive(true);
			// Each hit starts its own coroutine, so an earlier one can hide the flash before a
			// later hit's half second ends.
			StartCoroutine(closeit(.5f));
		}
	}
	IEnumerator closeit(float t)
	{
		yield return new WaitForSeconds(t);
		gameObject.transform.FindChild("impactFlesh").gameObject.SetActive(false);
		
	}
}
