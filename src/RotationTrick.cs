/*
 * Holds only a RotateSpeed value; Start and Update do nothing.
 */
using UnityEngine;

public class RotationTrick : MonoBehaviour {

	public float RotateSpeed = 5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
