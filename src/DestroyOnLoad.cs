using UnityEngine;

public class DestroyOnLoad : MonoBehaviour {
	public GameObject DestroyThis; 
	// Use this for initialization
	void Start () {
		Destroy(DestroyThis.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
