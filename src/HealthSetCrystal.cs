/*
 * Mirrors the icon row of HealthSet, but follows spawnerHealth on an EnemySpawner. Each frame it
 * destroys the last icon when the count is above spawnerHealth, and appends the missing icons when
 * the count is below it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealthSetCrystal : MonoBehaviour {
	
	public GameObject HealthPrefab;
	public List <GameObject>HealthBars;
	public GameObject TargetPosition;
	public GameObject TargetedObject;
	public float Gap;
	public int Health = 3;

	// Use this for initialization
	void Start () {
		AddBars();			
	
	}
	
	// Update is called once per frame
	void Update () {

			if(TargetedObject.gameObject != null){

			EnemySpawner p = TargetedObject.gameObject.GetComponent<EnemySpawner>();
	 		if(p.spawnerHealth < HealthBars.Count){
			Destroy(HealthBars[HealthBars.Count - 1]);
			HealthBars.RemoveAt(HealthBars.Count - 1);

			}

			// AddBars appends only the missing icons. For example, 1 icon with spawnerHealth 2
			// becomes 2 icons.
			if(HealthBars.Count < p.spawnerHealth){
				AddBars();
			}
		}
	}

	void CleanUp(){ //not used

		for(int i = 0; i < HealthBars.Count;i++){

			if(HealthBars[i].gameObject == null){
				HealthBars.RemoveAt(i);
			}
		}
	}

	void AddBars(){
		TargetPosition = transform.gameObject;
		EnemySpawner p = TargetedObject.gameObject.GetComponent<EnemySpawner>();
		
		for(int i = HealthBars.Count; i < p.spawnerHealth; i++){
		// Each new icon is offset by i*Gap on x from this object's position and parented here.
		GameObject NewHealth = Instantiate(HealthPrefab,new Vector3( TargetPosition.transform.position.x + i*Gap,TargetPosition.transform.position.y,TargetPosition.transform.position.z), Quaternion.identity) as GameObject;

			NewHealth.transform.parent = transform;
			HealthBars.Add(NewHealth);
		}
	}
}
