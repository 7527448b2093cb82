using UnityEngine;

public class CopySize : MonoBehaviour {

	public GameObject Ring;
	// Use this for initialization
	void Start () {
		transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {

		transform.localScale = Ring.transform.localScale;
	}
}
