/*
 * Waits for a delay, then loads a scene. It loads the next build index if LoadNext is set,
 * LoadLevelName if LoadMenu is set, and otherwise the scene name saved under LevelLeft. The delay
 * starts when StartTimer is set, or when the screen is released with TouchLoad on. It then saves
 * play time through the GameCounter object.
 */
using UnityEngine;

public class WaitTransition : MonoBehaviour 
{
	public bool LoadMenu;
	public bool LoadNext;
	
	public float Timer;
	public float TimerMax = 2;
	public float NewTimer;
	
	public bool TouchLoad;
	public bool StartTimer;
	public bool CanLoad = true;
	public string LoadLevelName = "MainMenu";
	public GameObject TimeCounter;

	void Start () 
	{
		// This looks for "GameCounter", not "GameCounter(Clone)" as LoadNextLevel does, so SetTime
		// is sent only if an object with exactly that name exists.
		this.TimeCounter = GameObject.Find("GameCounter");
		// This overrides the inspector value, so the delay is always 0.5 seconds.
		TimerMax = 0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// NewTimer runs from the start of the scene and ignores releases in the first 0.2 seconds,
		// such as a touch lifted from the previous scene.
		NewTimer += Time.deltaTime;
		
		if(StartTimer == true)
		{
			Timer += Time.deltaTime;
		}
		
		if(Timer > TimerMax)
		{			
			if(LoadNext == true)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			if(LoadMenu == true)
			{
				Application.LoadLevel(LoadLevelName);
			}
			
			if(LoadMenu == false && LoadNext == false)
			{
				// This is the scene name saved under LevelLeft, which the player returns to when
				// neither flag is set.
				LoadLevelName = PlayerPrefs.GetString("LevelLeft");
				Application.LoadLevel(LoadLevelName);
			}



			if(this.TimeCounter != null)
			{
				this.TimeCounter.SendMessage("SetTime");
			}
		}
		
		if(Input.GetMouseButtonUp(0) && TouchLoad == true && NewTimer > 0.2f)
		{
			StartTimer = true;
			if(LoadMenu == true && Timer > TimerMax)
			{
			}
			if(LoadNext == false && LoadMenu == false)
			{
			}
			if(LoadNext == true)
			{
			}
		}

		if(CanLoad == true && Timer > TimerMax && LoadNext == true)
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		
		else
		{
		}

	}
}
