/*
 * When a collider whose parent is tagged Player enters this trigger, it counts the hit, makes the
 * main camera's DizzyCamera dizzy with a fresh cool-down and removes this object, first leaving a
 * Snitch copy in place if TurnBlue is set.
 */
using UnityEngine;

public class AutoEnlist : MonoBehaviour {
	public GameObject MyMainCamera;
	public int Count = 0;
	public bool CanSwitch = true;
	public bool TurnBlue;

	public GameObject Snitch;
	// Use this for initialization
	void Start () {
		MyMainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter( Collider col){
		if(col.transform.parent != null && col.transform.parent.transform.gameObject.tag == "Player"){
			Count += 1;
			DizzyCamera CameraStop = MyMainCamera.GetComponent<DizzyCamera>();
			CameraStop.isDizzy = true;
			CameraStop.CoolDownTimer = CameraStop.CoolDownValue;
			// Count equals 1 only on the first qualifying entry, so the Snitch appears at most
			// once.
			if(TurnBlue == true && Count == 1)
			{
				Instantiate(Snitch, this.transform.position, Quaternion.Euler(transform.transform.eulerAngles.x,transform.transform.eulerAngles.y,transform.transform.eulerAngles.z));
				Destroy(this.gameObject);
				Count += 1;
			}
			else
				Destroy(gameObject);
		}
	}
}
