/*
 * Shows a player's health as the horizontal scale of a bar, and ends the game by loading the
 * "gameend" scene once health reaches 0.
 */
using UnityEngine;
using System.Collections;


public class Health : MonoBehaviour {

	
	public GameObject healthbar;
	public float health = 100.0f;
	
	bool isaudioplayed=true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The scale is health / 100, so 50 health draws a half-width bar.
		healthbar.GetComponent<RectTransform>().localScale=new Vector3(health/100,1,1);
		
		if (health <= 0)
		{
			GameVariables.status =GameVariables.gamestatus.gameover;

			Application.LoadLevel("gameend");
		}
	}
	
	IEnumerator waitfordestruction(float t)
	{
		yield return new WaitForSeconds(t);


				GameVariables.status =GameVariables.gamestatus.gameover;

		Application.LoadLevel("gameend");
	}
}
