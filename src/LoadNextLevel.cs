/*
 * After a win, it plays a win sound, holds the player still and then moves on. After 1 second it
 * saves the play time and loads the next scene by build index.
 */
using UnityEngine;

public class LoadNextLevel : MonoBehaviour 
{
	public float Timer;
	public float TimerMax = 2;
	public GameObject WinSound;
	public GameObject TimeCounter;
	public bool NoSound;
	public bool LastLevel;

	
	// Use this for initialization
	void Start () 
	{
		this.TimeCounter = GameObject.Find("GameCounter(Clone)");
		// This overrides the inspector value, so the wait is always 1 second.
		TimerMax = 1;
		if(NoSound == false)
		{
			Instantiate(WinSound, this.gameObject.transform.position, Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The player is frozen every frame once 0.1 seconds have passed.
		if(Timer > 0.1f)
		{
			FreezeAll();
		}

		Timer += Time.deltaTime;

		if(Timer > TimerMax)
		{
			// Clears the retry count, so each new level starts from zero.
			PlayerPrefs.SetInt("RetryCount",0);
			if(this.TimeCounter != null)
			{
				// This saves the running total, so the next scene's counter resumes from it.
				this.TimeCounter.SendMessage("SetTime");
			}

			if(LastLevel == true)
			{
				PlayerPrefs.SetString("GameStatus" , "NewGame");
			}


			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}

	/// <summary>
	/// Stops player input through CanMove and zeroes the velocity, so momentum can't carry the
	/// player on.
	/// </summary>
	public void FreezeAll()
	{
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		if (Player != null)
		{
			SwipeClassPc Plr = Player.GetComponent<SwipeClassPc>();
			Plr.CanMove = false;
		}

		Player.rigidbody.velocity = new Vector3(0,0,0);
	}
}
