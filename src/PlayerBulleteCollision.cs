/*
 * Handles a projectile's contacts. The projectile destroys itself unless it struck an
 * EnemyBullete, kills any civilian it hits at a cost of 10 health to Rider Controller Humanoid,
 * and lights a Drum's Flame child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerBulleteCollision : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{



	}
	void OnCollisionEnter (Collision col)
	{
		if (col.collider.tag != "EnemyBullete")
		{
			// Destroy takes effect at the end of the frame, so the checks below still run for this
			// contact.
			Destroy (gameObject); 
		}
		if (col.collider.tag == "civilian")
		{
			if(col.gameObject.GetComponent<hoMove>()){
				col.gameObject.GetComponent<hoMove> ().Pause ();
			}

			col.gameObject.GetComponent<Animator> ().SetTrigger ("death"); 
			col.gameObject.GetComponent<BoxCollider> ().enabled=false;
			Destroy (Instantiate (GameObject.Find ("impactFlesh"), gameObject.transform.position, gameObject.transform.rotation),1.5f);
			GameObject.Find ("Rider Controller Humanoid").GetComponent<Health> ().health -= 10;

		}
		if (col.collider.tag == "Drum")
		{
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.collider.transform.FindChild ("Flame").gameObject.SetActive (true); 
		}
		Debug.Log (col.collider.name);
	}
}
