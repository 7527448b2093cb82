/*
 * Spawns a leaf prefab at a random height between YMin and YMax at this spawner's x and z, once at
 * start and then after each random wait between TimerMin and TimerMax seconds.
 */
using UnityEngine;

public class SpawnLeaf : MonoBehaviour {
	public GameObject PrefabLeaf;
	public float Timer;
	public float TimerMax = 2.5f;
	public float TimerMin = 0.8f;
	public float TimerValue;
	public float YMax = 9.5f;
	public float YMin = -6;
	// Use this for initialization
	void Start () {
		SpawnLeafNow();
	}
	
	void FixedUpdate () {
		Timer += Time.deltaTime;
		if (Timer > TimerValue) {
			SpawnLeafNow();
		}
	}

	void SpawnLeafNow(){
		TimerValue = Random.Range(TimerMin,TimerMax);
		this.transform.position = new Vector3(this.transform.position.x,Random.Range(YMin,YMax),this.transform.position.z);
		GameObject Leaf = (GameObject)Instantiate(PrefabLeaf);
		Leaf.transform.position = this.transform.position;
		Timer = 0;
	}
}
