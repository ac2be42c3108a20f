/*
 * Enemy bullet that removes itself on any collision and, on hitting a player-tagged collider,
 * lowers that object's Health by an amount set by the tag.
 */
using UnityEngine;

public class EnemyBulletCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

		void OnCollisionEnter(Collision col)
		{
		// Destroy is deferred to the end of the frame, so the damage below still applies.
		Destroy (gameObject);

		// Damage falls from 6 for "Player" to 2 for "Player4"; a "Player3" hit at 100 health
		// leaves 97. The tagged object must carry Health.
		if(col.collider.tag=="Player")
		{	col.collider.GetComponent<Health>().health=col.collider.GetComponent<Health>().health-6;

		}
		if(col.collider.tag=="Player1")
		{	col.collider.GetComponent<Health>().health=col.collider.GetComponent<Health>().health-5;

		}
		if(col.collider.tag=="Player2")
		{	col.collider.GetComponent<Health>().health=col.collider.GetComponent<Health>().health-4;

		}
		if(col.collider.tag=="Player3")
		{	col.collider.GetComponent<Health>().health=col.collider.GetComponent<Health>().health-3;

		}
		if(col.collider.tag=="Player4")
		{	col.collider.GetComponent<Health>().health=col.collider.GetComponent<Health>().health-2;

		}
		
		
		}
}
