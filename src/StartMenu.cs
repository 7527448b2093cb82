/*
 * Clears GameControl.Started on the assigned controller at start, and while CantMove is set it
 * blocks the player's SwipeClassPc movement every frame.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour {
    public GameObject GameControler;
    public bool CantMove;
	// Use this for initialization
	void Start () {
        GameControl Controller = GameControler.GetComponent<GameControl>();
        Controller.Started = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (CantMove)
        {
            // Requires a Player-tagged object carrying a SwipeClassPc component.
            GameObject Player = GameObject.FindGameObjectWithTag("Player");
            SwipeClassPc PlayerSwipe = Player.GetComponent<SwipeClassPc>();
            PlayerSwipe.CanMove = false;
        } else { }
	}
}
