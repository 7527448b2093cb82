/*
 * On its first physics step while Off is false, spawns one ParticleSlash and disables itself, so
 * each re-enable spawns one more.
 */
using UnityEngine;

public class SpawnParticle : MonoBehaviour {

	public bool Off= false;
	
	public GameObject ParticleSpawn;
	public GameObject ParticleSlash;
	
	public GameObject SelectedObject;
	
	public GameObject Head;
	public GameObject Foot;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		
		if (Off == false)
		{
			
		Instantiate(ParticleSlash);
		GetComponent<SpawnParticle>().enabled = false;
		}
		
	}
}
