/*
 * Runs a one-time tutorial pause. If PlayerPrefs already marks Tutorial1 as Done, Awake unpauses
 * at once and destroys the object. Otherwise it sends PauseMe to Target every fixed step and
 * freezes the player, enemies and spawners every frame. After CanStartTimer runs out, the first
 * press calls UnPauseIt. That activates ResumeThese, saves Done and sends UnPauseMe.
 */
using UnityEngine;
using System.Collections.Generic;

public class StayOff : MonoBehaviour 
{
	public List<GameObject> ResumeThese;
	public GameObject Target;
	public GameObject Player;
	public float TimerMax = 2;
	public float Timer;
	
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	public Vector2 currentSwipe;
	private float Distance;
	public float SwipeRange = 30;

	public string Status;
	public  bool CanStart;

	public float CanStartTimer = 1;

	public GameObject STAYOFF;

	void Awake()
	{
		// GetString returns an empty string when nothing is saved, so a first run does not match
		// "Done".
		Status = PlayerPrefs.GetString("Tutorial1");

		if(Status == "Done")
		{
			this.UnPauseIt();
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		CanStartTimer = 1;
		Player = GameObject.FindGameObjectWithTag("Player");
	}

	void Update()
	{
		FreezeAll();
		// STAYOFF is hidden every frame while the pause lasts.
		STAYOFF.gameObject.SetActive(false);
		// The 1-second delay stops a touch held over from the previous scene from ending the pause
		// at once.
		CanStartTimer -= Time.deltaTime;

		if(CanStartTimer <= 0)
			{
			CanStart = true;
			}

		// Presses are read every frame, so none is missed or read twice.
		if(CanStart == true)
		{
			Swipe();
		}

	
	}
	
	void FixedUpdate () 
	{
			
			// PauseMe is sent every fixed step, so Target stays paused even if something else
			// unpauses it.
			PauseIt();
	
	}

	void PauseIt()
	{
		Target.SendMessage("PauseMe");
	}

	/// <summary>
	/// Saves "Done" before destroying itself, so later loads skip the pause in Awake.
	/// </summary>
	void UnPauseIt()
	{
		for(int x = 0; ResumeThese.Count > x; x++)
		{
			ResumeThese[x].gameObject.SetActive(true);
		}

		PlayerPrefs.SetString("Tutorial1" , "Done");
		Target.SendMessage("UnPauseMe");
		Destroy(this.gameObject);
	}

	public void Swipe()
	{
		
		
		//WHEN THE SCREEN IS PRESSED, REGISTER FIRST POSITION
		if(Input.GetMouseButtonDown(0))
		{
			// Any new press ends the pause, however short the drag.
			UnPauseIt();

			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		//WHEN THE SCREEN IS HELD DOWN, AND SWIPE RANGE IS PASSED
		if(Input.GetMouseButton(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			Distance = Vector2.Distance(firstPressPos, secondPressPos);
			if(Distance > SwipeRange)
			{
			}
		}
		//WHEN TOUCH IS LIFTED FROM SCREEN
		if(Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			currentSwipe.Normalize();
		}
	}

	/// <summary>
	/// This empty receiver means a FreezeEnemy message sent to this object does nothing.
	/// </summary>
	public void FreezeEnemy()
	{
		
	}
	
	
	public void UnFreezeEnemy()
	{

	}

	public void FreezeAll()
	{

		// Freezing the constraints holds the player in place without changing its input state.
		Player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;

		GameObject[] Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject Enemy in Enemies)
		{
			Enemy.SendMessage("FreezeEnemy");
		}
		
		GameObject[] Spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject Spawner in Spawners)
		{
			Spawner.SendMessage("FreezeEnemy");
		}
	}
}
