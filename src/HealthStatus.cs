/*
 * Draws an on-screen health bar and optional health text for a GameObject whose PushPlayerBack
 * component holds the live Health. Start takes the starting Health as HealthMax and the screen
 * width as the full bar length. Update recomputes the filled length each frame, and OnGUI draws
 * from those values.
 */
using UnityEngine;


public class HealthStatus : MonoBehaviour {
	public Texture2D HealthBarImage;
	public Texture2D HealthBarBackground;
	public bool ShowHealthBar;
	public bool ShowOtherStats;
	public float ScreenX = 4;
	public float ScreenY;
	public float BarLengthEditor = 2;
	public float HeightEditor = 40;
	
	
	
	void Start ()
	{
		BarLengthMax = Screen.width;
		PushPlayerBack PushBack = gameObject.GetComponent<PushPlayerBack>();
		HealthMax = PushBack.Health;
	}
	
	public float Health;
	public float HealthMax;
	public float BarLengthMax;
	float BarLost;
	float BarLengthNow;
	void Update ()
	{
		PushPlayerBack PushBack = gameObject.GetComponent<PushPlayerBack>();
		Health = PushBack.Health ;	
		// Example: HealthMax 100, Health 25 and width 800 give BarLengthNow 200 and BarLost 600,
		// and ShowHealth then draws (800 - 600) / 2 = 100 pixels with BarLengthEditor 2.
		BarLengthNow = ((PushBack.Health/HealthMax) * (BarLengthMax));
		BarLost = BarLengthMax - BarLengthNow;
		
		if (BarLengthMax <0)
		{ BarLengthMax =0;}
		if (HealthMax <0)
		{HealthMax =0;}
		if (Health > HealthMax)
		{Health=HealthMax;}
		// Health below 1 snaps to 0, so the dead-bar branch in ShowHealth is chosen; the bar
		// length above is computed before any of this clamping.
		if (Health<1)
		{Health=0;}
	
	}
	void OnGUI()
	{
			if (ShowHealthBar == true)
			{
				ShowHealth();
			}
			
			if (ShowOtherStats == true)
			{

				ShowStatus();
			}
	}
	void ShowStatus()
	{
			GUI.Label(new Rect(Screen.width/2-300,Screen.height/2-120,300,25), " Health : " + (int)Health + "/" + (int)HealthMax);		
	}
	void ShowHealth()
	{
		// for Health more than 0

		if (Health > 0 || Health < HealthMax)
		{
		
		GUI.DrawTexture(new Rect(Screen.width/ScreenX, Screen.width/ScreenY, BarLengthMax/BarLengthEditor, Screen.height /HeightEditor),HealthBarBackground);
		GUI.DrawTexture(new Rect(Screen.width/ScreenX, Screen.width/ScreenY, (BarLengthMax-BarLost) /BarLengthEditor, Screen.height /HeightEditor),HealthBarImage);
		}
		
		if (Health == 0f)
		{
			// show dead
		GUI.DrawTexture(new Rect(Screen.width/ScreenX, Screen.width/ScreenY, BarLengthMax/BarLengthEditor, Screen.height /HeightEditor),HealthBarBackground);
		GUI.DrawTexture(new Rect(Screen.width/ScreenX, Screen.width/ScreenY,  0, Screen.height /40),HealthBarImage);
		
		}
	}
}
