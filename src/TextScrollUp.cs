using UnityEngine;

public class TextScrollUp : MonoBehaviour {
	public float Speed = 0.2f;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(transform.position.x, 0.25f, transform.position.z);
	}

	// Update is called once per frame
	void Update () {
		if (transform.position.y < 2.22f)
			transform.position += new Vector3(0,Speed * Time.deltaTime,0);
		else
			transform.position = new Vector3(transform.position.x, 2.22f, transform.position.z);

	}
}
