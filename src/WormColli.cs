/*
 * Handles collisions on boss parts, chosen by this object's name. BossStrongPoint touching an
 * object named Player reloads the current scene. BossWeakPoint touching a Player-tagged object
 * spawns six HitParticle copies at the parent's position and sends TakeDamage to the parent.
 */
using UnityEngine;

public class WormColli : MonoBehaviour {

	public GameObject HitParticle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		// The strong point matches the player by name, the weak point by tag.
		if(transform.name == "BossStrongPoint" && col.gameObject.name == "Player")
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if(transform.name == "BossWeakPoint" && col.gameObject.tag == "Player")
		{
			Instantiate(HitParticle, transform.parent.gameObject.transform.position, Quaternion.identity);
			Instantiate(HitParticle, transform.parent.gameObject.transform.position, Quaternion.identity);
			Instantiate(HitParticle, transform.parent.gameObject.transform.position, Quaternion.identity);
			Instantiate(HitParticle, transform.parent.gameObject.transform.position, Quaternion.identity);
			Instantiate(HitParticle, transform.parent.gameObject.transform.position, Quaternion.identity);
			Instantiate(HitParticle, transform.parent.gameObject.transform.position, Quaternion.identity);
			// SendMessage requires a receiver by default, so a parent without TakeDamage logs an
			// error.
			transform.parent.gameObject.SendMessage("TakeDamage");
		}

	}

	void OnTriggerEnter (Collider col)
	{
	
	}
}
