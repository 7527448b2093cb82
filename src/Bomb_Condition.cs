using UnityEngine;

public class Bomb_Condition : MonoBehaviour {

	public float BombTimer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		BombTimer += Time.deltaTime;
	}
}
