using UnityEngine;

public class StartMenu : MonoBehaviour {
    public GameObject GameControler;
    public bool CantMove;
	// Use this for initialization
	void Start () {
        GameControl GameControl = GameControler.GetComponent<GameControl>();
        GameControl.Started = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (CantMove)
        {
            GameObject Player = GameObject.FindGameObjectWithTag("Player");
            SwipeClassPc SwipeClass1 = Player.GetComponent<SwipeClassPc>();
            SwipeClass1.CanMove = false;
        } else { }
	}
}
