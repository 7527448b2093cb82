using UnityEngine;

public class FrogControl : MonoBehaviour {

	RaycastHit hit;
	public GameObject Player;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
