/*
 * Holds a public isBlasting flag and has no behaviour of its own.
 */
using UnityEngine;

public class PlayerStatus : MonoBehaviour {
	
	// Use this for initialization
	public bool isBlasting;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
