/*
 * Makes an enemy shoot at Target while it is within Range: it faces the target, pauses any hoMove
 * component, and fires at most one bullet per second. isFiring gates each shot, and the AfterTime
 * coroutine re-arms it after one second, also clearing the shooting animation flag and showing the
 * muzzle flash again.
 */
using UnityEngine;
using System.Collections;

public class EnemyFiring : MonoBehaviour {

	public GameObject muzzelflash;
	public GameObject Target;
	public GameObject Bulleteprefab;
	public GameObject spooner;
	public float Range = 50;


	bool isFiring = true;

	public float Speed = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Vector3.Distance (transform.position, Target.transform.position) < Range)
		{


						if(Vector3.Distance(transform.position,Target.transform.position)>3)
						{
		transform.LookAt(Target.transform.position);


						}

						if(transform.gameObject.GetComponent<hoMove>())
						{
							GetComponent<hoMove>().Pause();
						}

			if(isFiring)
			{
				GameObject.Find("Terrain").GetComponent<AudioSource>().Play();
			muzzelflash.SetActive(false);
			spooner.transform.LookAt(Target.transform.position);
			GameObject bullete = Instantiate (Bulleteprefab, spooner.transform.position, spooner.transform.rotation)as GameObject;
			// Bullet speed comes from a force of Speed along spooner's forward direction, and each
			// bullet is also removed after 5 seconds.
			bullete.GetComponent<Rigidbody>().AddForce (spooner.transform.forward * Speed);
			Destroy (bullete, 5);
				isFiring = false;

				StartCoroutine(AfterTime(1));
				
				GetComponent<Animator>().SetBool("pistalshoot", true);
			}
		}
	}
	IEnumerator AfterTime(float t)
	{
		yield return new WaitForSeconds(t);
		
		GetComponent<Animator>().SetBool("pistalshoot", false);
		isFiring=true;
		muzzelflash.SetActive(true);
	}
}
