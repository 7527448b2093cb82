/*
 * Shakes the object diagonally. Every ShakeTimeMax seconds the direction flips, and in between the
 * object moves ShakeValue units per second on both x and y.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour {

	public float ShakeValue;
	public float ShakeTimeMax;
	public float Timer = 1;
	public bool ShakeUp;

	// Use this for initialization
	void Start () {
	
		// Starting at 0 makes the first frame flip ShakeUp on. For example, ShakeValue 2 with
		// ShakeTimeMax 0.5 moves the object 1 unit each way.
		Timer = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		Timer -= Time.deltaTime;
				if(Timer <= 0){
				ShakeUp = !ShakeUp;
				Timer = ShakeTimeMax;
				}
				
				if(ShakeUp){
				gameObject.transform.position += new Vector3(ShakeValue,ShakeValue,0) * Time.deltaTime;
				}
				if(!ShakeUp){
				gameObject.transform.position -= new Vector3(ShakeValue,ShakeValue,0) * Time.deltaTime;
				}
	}
}
