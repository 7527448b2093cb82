using UnityEngine;

public class BossFireBall : MonoBehaviour {
	
	public GameObject Player;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	}
