/*
 * Counts play time as hours, minutes and seconds, starting from the values saved in PlayerPrefs (0
 * when none are saved). SetTime writes the values back when another script sends it that message.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour
{
	public float Seconds;
	public int Minutes;
	public int Hours;

	public float StoredTimer;
	public bool StayOn;

	void Awake () 
	{
	}

	void Start()
	{
		Seconds = PlayerPrefs.GetFloat("Seconds");
		Minutes = PlayerPrefs.GetInt("Minutes");
		Hours = PlayerPrefs.GetInt("Hours");
	}
	
	void LateUpdate () 
	{

	}

	void Update()
	{
		// Setting StayOn stops all counting and rollover.
		if(StayOn == false)
		{
			// Rollover runs before this frame's time is added, so Seconds resets to 0 on the frame
			// after it reaches 60.
			if (Seconds >= 60)
			{
				Minutes++;
				Seconds = 0;
			}

			if (Minutes >= 60)
			{
				Hours++;
				Minutes = 0;
			}

			if (Application.loadedLevelName != "MainMenu" && Application.loadedLevelName != "WinScreen")
			{
				Seconds += Time.deltaTime;
			}
		}
	}

	void SetTime()
	{
		PlayerPrefs.SetInt("Hours" , Hours);
		PlayerPrefs.SetInt("Minutes" , Minutes);
		PlayerPrefs.SetFloat("Seconds" , Seconds);
	}
}
