/*
 * Each frame, moves this object to the world point under the mouse cursor.
 */
using UnityEngine;

public class MouseControl : MonoBehaviour 
{
	public GameObject CameraMain;
	public Vector3 MousePos;

	void Start () 
	{
			CameraMain = GameObject.FindGameObjectWithTag("MainCamera");
	}


	void Update () { 

	// Using the camera's distance to z = 0 as the depth makes ScreenToWorldPoint land on the z = 0
	// plane when the camera looks along z.
	MousePos = new Vector3 (Input.mousePosition.x , Input.mousePosition.y ,Mathf.Abs (0 -Camera.main.transform.position.z));
	MousePos = Camera.main.ScreenToWorldPoint (MousePos); // This is mouse position convert to scene values.

		transform.position = MousePos;

}
}
