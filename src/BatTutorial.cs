using UnityEngine;

public class BatTutorial : MonoBehaviour {
	public GameObject Guide;
	public GameObject CurrentGuide;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
