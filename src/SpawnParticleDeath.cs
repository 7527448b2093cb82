using UnityEngine;

public class SpawnParticleDeath : MonoBehaviour {

	public GameObject ParticleSpawn;
	
	public GameObject SelectedObject;
	
	public GameObject Head;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		print("dead");
		SelectedObject = (GameObject) Instantiate(ParticleSpawn);
SelectedObject.transform.position = Head.gameObject.transform.position;
		GetComponent<SpawnParticleDeath>().enabled = false;
	}
}
