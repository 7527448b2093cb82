using UnityEngine;

public class ArcherShootPoint : MonoBehaviour {

	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
