using UnityEngine;

public class ObjectScrollUp : MonoBehaviour {

	public float Speed = 5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.position += new Vector3(0,Speed*Time.deltaTime,0);
	}
}
