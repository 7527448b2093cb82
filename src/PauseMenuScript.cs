/*
 * Pause toggle on a GUITexture: pressing over it flips IsPaused, and Update turns that flag into
 * game state each frame. While paused, time is stopped, enemies, spawners and the player are
 * frozen, and MenuBox is shown; leaving pause reverses this once. UnPaused is the SendMessage
 * target used by the resume button.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
	
	public Menus MenuButton = Menus.Pause;
	
	public GameObject Player;
	
	public GameObject MenuBox ;
	
	public bool IsPaused;
	
	public int Count;
	// Use this for initialization
	void Start () {

		Player = GameObject.FindGameObjectWithTag("Player");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Player is cached in Start; once it is destroyed the comparison reports null, so pausing
		// is cancelled and time restarts.
		if (Player==null)
				{
					Time.timeScale =1;	
					IsPaused = false;
				}
		
		if (IsPaused)
		{
			Count = 0;
			Time.timeScale =0;	
			FreezeAll();
			MenuBox.gameObject.SetActive(true);
		}
		
		// Count latches the unpause: it is reset to 0 on every paused frame and set to 1 here.
		// UnFreezeAll therefore runs once after each pause, not every frame, and also once on the
		// first frame, since an int starts at 0.
		if (IsPaused == false && Count ==0)
		{
			Time.timeScale =1;	
			UnFreezeAll();
			MenuBox.gameObject.SetActive(false);
			Count = 1;
		}
		
		if (guiTexture.HitTest(Input.mousePosition))
   		{
				if(Input.GetMouseButtonDown(0)) 
 				{
				}
		
 				if(Input.GetMouseButtonDown(0))
 				{
					
					switch (MenuButton)
					{
					case Menus.Pause :
		
						IsPaused = !IsPaused;
							
							break;
					}
				}
	
		}

	}
	
	void UnPaused()
	{
			IsPaused = false;
	}
	
	public void FreezeAll()
	{
		GameObject [] enemies;
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in enemies){
			enemy.SendMessage("FreezeEnemy");
			}
		
		// freezeMe
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player!= null)
		{
			SwipeClassPc PlayerSwipe =player.GetComponent<SwipeClassPc>();
			PlayerSwipe.CanMove = false;
		}

		
		GameObject [] spawners;
		spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject spawner in spawners){
			spawner.SendMessage("FreezeEnemy");
			}
		
	}
	
	public void UnFreezeAll()
	{
		GameObject [] spawners;
		spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject spawner in spawners){
			spawner.SendMessage("UnFreezeEnemy");
			}
		
		GameObject [] enemies;
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in enemies){
			enemy.SendMessage("UnFreezeEnemy");
			}
		
		// freezeMe
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player!= null)
		{
			SwipeClassPc PlayerSwipe =player.GetComponent<SwipeClassPc>();
			PlayerSwipe.CanMove = true;
		}
		
	}
	
}
