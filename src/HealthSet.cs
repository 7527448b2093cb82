/*
 * Keeps a row of icon objects, parented to this object, in step with the Health of the
 * PushPlayerBack on TargetedObject. Update removes at most one icon per frame, the last one, while
 * there are too many, and calls AddBars when there are too few.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealthSet : MonoBehaviour {
	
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

			PushPlayerBack p = TargetedObject.gameObject.GetComponent<PushPlayerBack>();
	 		if(p.Health < HealthBars.Count){
			Destroy(HealthBars[HealthBars.Count - 1]);
			HealthBars.RemoveAt(HealthBars.Count - 1);

			}

			// AddBars adds only the missing icons, after the existing ones. For example, with 2
			// icons and Health 3 the row grows to 3 icons.
			if(HealthBars.Count < p.Health){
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
		PushPlayerBack p = TargetedObject.gameObject.GetComponent<PushPlayerBack>();
		
		for(int i = HealthBars.Count; i < p.Health; i++){
		// Icons are spaced Gap apart along x, starting from this object's own position.
		GameObject NewHealth = Instantiate(HealthPrefab,new Vector3( TargetPosition.transform.position.x + i*Gap,TargetPosition.transform.position.y,TargetPosition.transform.position.z), Quaternion.identity) as GameObject;

			NewHealth.transform.parent = transform;
			HealthBars.Add(NewHealth);
		}
	}
}
