/*
 * Resume button that starts or continues a round: a click sets GameControl.Started, lets the
 * player move, reactivates ResumeThese, hides PauseMenu and records BombMenu as seen. While that
 * record stays set, the same start, reactivate and hide steps repeat on their own every frame.
 * Later loads therefore skip the click until another script sets BombMenu back to unseen.
 */
using UnityEngine;

public class ButtonResumeNew: MonoBehaviour {

	public GameObject PauseMenu;
	public GameObject GameControler;
	public System.Collections.Generic.List<GameObject> ResumeThese;
	

	public Menus MenuButton = Menus.Resume;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (guiText.HitTest(Input.mousePosition))
   		{
				if(Input.GetMouseButtonDown(0)) 
 				{
					guiText.color= Color.grey;
				}
		
 				if(Input.GetMouseButtonUp(0))
 				{
					guiText.color = Color.white;
					switch (MenuButton)
					{
					case Menus.Resume :
		
						
						// Find controller
						GameControl ThisGameControll = GameControler.GetComponent<GameControl>();

						// Put game in progress
						ThisGameControll.Started = true;
					
					// let the player move again
					GameObject PlayerMove = GameObject.FindGameObjectWithTag("Player");
					SwipeClassPc  PlayerSwipe = PlayerMove.GetComponent<SwipeClassPc>();
					PlayerSwipe.CanMove = true;
						
						// reactivate these objects
						
						for (int i =0; ResumeThese.Count > i ; i++)
						{
							
							ResumeThese[i].gameObject.SetActive(true);
						}
						
					PlayerPrefs.SetString("BombMenu", "HasBeenSeen");
					PauseMenu.SetActive(false);
							
							break;
					}
				}
	
		}
		
		
		// This lookup by tag runs every frame, so the Inspector value of GameControler is used
		// only by a click handled before the first lookup.
		GameControler =  GameObject.FindGameObjectWithTag("GameController");
		if (PlayerPrefs.GetString("BombMenu") == "HasBeenSeen")
		{
		
		GameControl ThisGameControll = GameControler.GetComponent<GameControl>();
		ThisGameControll.Started = true;
		for (int i =0; ResumeThese.Count > i ; i++)
							{
								ResumeThese[i].gameObject.SetActive(true);
							}
							PauseMenu.SetActive(false);
		}
	
	}
	
	public void StartBombGame()
	{
	}
}
