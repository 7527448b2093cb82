/*
 * After a 0.5 s arming delay, a trigger contact from an object named Body_Trigger sends WinStage
 * to this object's parent.
 */
using UnityEngine;

public class LevelCleared : MonoBehaviour {

	public float Timer;
	public float TimerMax =1f;
	public bool CanLoad;
	// Use this for initialization
	void Start () {
		// Start overrides the field default, so the arming delay is 0.5 s.
		TimerMax = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {

		Timer += Time.deltaTime;
		if(Timer > TimerMax){
			CanLoad = true;
		}
	}

	void OnTriggerEnter(Collider col){

		if(	col.gameObject.name == "Body_Trigger" && CanLoad){
			transform.parent.SendMessage("WinStage");
		}
	}
}
