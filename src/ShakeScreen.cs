/*
 * Every frame, sets AlwaysOn and isDizzy on the DizzyCamera of the camera tagged MainCamera. This
 * class never clears them.
 */
using UnityEngine;

public class ShakeScreen : MonoBehaviour {

	public GameObject MainCamera;
	// Use this for initialization
	void Start () {

		MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	
	}
	
	// Update is called once per frame
	void Update () {
	
		DizzyCamera d = MainCamera.GetComponent<DizzyCamera>();
		d.AlwaysOn = true;
		d.isDizzy = true;
	}
}
