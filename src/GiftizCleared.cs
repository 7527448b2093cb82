/*
 * Reports the mission as complete through GiftizBinding once, as soon as the object starts.
 */
using UnityEngine;

public class GiftizCleared : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print ("missionCleared");
			GiftizBinding.missionComplete();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
