/*
 * Handles an enemy's death once Health reaches 0. Every frame after that, it stops movement,
 * firing, the collider and the map marker, while iscounted makes the reward happen only once.
 */
using UnityEngine;
using System.Collections;

public class EnemyHealth : MonoBehaviour {

	public float Health = 100;

	bool iscounted = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Health <= 0)
		{
						if(transform.gameObject.GetComponent<hoMove>())
						{
							GetComponent<hoMove>().Pause();
						}

			GetComponent<EnemyFiring>().enabled=false;

		GetComponent<BoxCollider>().enabled=false;
		transform.FindChild("Map_spot").gameObject.SetActive(false);
				
				if(iscounted)
				{
					// One-time reward: 15 level coins and one fewer remaining objective for the
					// saved level, so level 3 goes from 8 to 7. The death animation follows 0.5 s
					// later.
					GameVariables.LevelCoins +=15;
				GameVariables.objectives[PlayerPrefs.GetInt("LevelNo")]--;
				iscounted=false;
				StartCoroutine(death(0.5f));
				}

			
		}
		}

		IEnumerator death(float t)
		{
		yield return new WaitForSeconds(t);


		GameObject.Find("points").GetComponent<Animation>().Play();
		GameObject.Find("Missions").GetComponent<AudioSource>().Play();
		GetComponent<Animator>().SetTrigger("death");

				
	}
}
