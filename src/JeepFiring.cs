/*
 * Fires two weapons along spooner's forward ray. Update turns the crosshair red over a collider
 * tagged "Enemy" and green over any other hit. OnFire spends a round, applies damage from that
 * hit, and starts Waitforspark, which spawns the projectile 0.3 s later and re-arms isfire.
 * OnFire_rifel spawns its projectile at once, and rifelbulletedelay re-arms isrifel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class JeepFiring : MonoBehaviour
{
	public Sprite green,red;
	public GameObject[] bulletes;
	public GameObject crossair;
	public GameObject Spark;
	public GameObject BulletePrefab;
	public GameObject spooner;
	public  float Speed=500;
	 RaycastHit hit;
	bool isfire=true;
	bool isrifel=true;
	bool isallowed;


	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each frame's ray sets hit, empty after a miss. OnFire hands the coroutines the hit
		// taken at the shot, so a later aim does not change what they act on.
		if (Physics.Raycast (spooner.transform.position, spooner.transform.forward, out hit,Mathf.Infinity)) {
			if (hit.collider.tag == "Enemy") {
				crossair.GetComponent<SpriteRenderer> ().sprite = red;
			} else {
				crossair.GetComponent<SpriteRenderer> ().sprite = green;	
			}
			Debug.DrawRay (spooner.transform.position, spooner.transform.forward * 100, Color.magenta);
		}
		     
		if (isallowed)
		{
		}

	}

	public void OnFire()
	{
		// isfire blocks a second pistol shot until Waitforspark ends 0.3 s later; a magazen of
		// zero also blocks it until UIManager.Update refills it to 8.
		if (isfire&&GameVariables.magazen!=0) {
			GameVariables.magazen--;
			// The count is decremented first, so it doubles as the icon index: with 8 rounds the
			// first shot hides bulletes[7] and the last hides bulletes[0].
			bulletes [GameVariables.magazen].SetActive (false);
			gameObject.GetComponent<Animator> ().SetTrigger ("shoot");
			GameVariables.BulleteFired++;
			Spark.SetActive (true);
			StartCoroutine (Waitforspark (0.3f));
			isfire = false;
			// With no collider, the shot still plays its animation, spark and delayed projectile,
			// but no damage or counters follow.
			if (hit.collider == null)
				return;
			if (hit.collider.tag == "Enemy") {
				// Each hit subtracts 50 from EnemyHealth.Health, and blood spawns the flesh effect
				// 0.4 s later.
				hit.collider.GetComponent<EnemyHealth> ().Health -= 50;
				StartCoroutine (blood (0.4f, hit)); 	
				GameVariables.bulletehits++;
			}
			if (hit.collider.tag == "civilian") {
				
				if (hit.collider.gameObject.GetComponent<hoMove> ()) {
					hit.collider.gameObject.GetComponent<hoMove> ().Pause ();
				}

				StartCoroutine (civilblood (0.4f, hit));
			}
			
		}
	}

	/// <summary>
	/// After the delay, sets the civilian's death trigger and disables its BoxCollider so later
	/// rays pass through it. It then spawns a 1.5 s impactFlesh copy and takes 10 health from Rider
	/// Controller Humanoid.
	/// </summary>
	IEnumerator  civilblood(float t, RaycastHit hit)
	{
		yield return new WaitForSeconds (t);
		hit.collider.gameObject.GetComponent<Animator> ().SetTrigger ("death"); 
		hit.collider.gameObject.GetComponent<BoxCollider> ().enabled=false;
		Destroy (Instantiate (GameObject.Find ("impactFlesh"), hit.point, hit.transform.rotation),1.5f);
		GameObject.Find ("Rider Controller Humanoid").GetComponent<Health> ().health -= 10;

	}
	IEnumerator blood(float t, RaycastHit hit)
	{
		yield return new WaitForSeconds (t);
		Destroy(Instantiate (GameObject.Find ("impactFlesh"), hit.point, hit.transform.rotation),1.5f);
	}
	public void OnFire_rifel()
	{
		gameObject.GetComponent<Animator> ().SetTrigger ("rifel_shoot");
		if (isrifel) {
			
			GameObject bullete = Instantiate (BulletePrefab, spooner.transform.position, Quaternion.identity) as GameObject;
			bullete.GetComponent<Rigidbody>().AddForce(spooner.transform.forward * Speed);
			Destroy (bullete,5);
			Spark.SetActive (true);
			StartCoroutine (rifelbulletedelay (0.3f));
			isrifel = false;
		}
	}
	IEnumerator rifelbulletedelay(float time)
	{
		yield return new WaitForSeconds (time);
		Spark.SetActive (false);
		isrifel=true;
	}
	IEnumerator Waitforspark(float t)
	{
		yield return new WaitForSeconds (t);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject bullete = Instantiate (BulletePrefab, spooner.transform.position, Quaternion.identity) as GameObject;
		bullete.GetComponent<Rigidbody>().AddForce(spooner.transform.forward * Speed);
		Destroy (bullete,5);
		Spark.SetActive (false);
		isfire = true;

	}
}
