/*
 * Sizes a GUIText font as screen width divided by Divider and animates Divider for growing,
 * grow-then-vanish and blinking effects. At start, objects with certain names get text: an empty
 * tip, a count of stages left, or a level number out of 26. Divider keeps its inspector value
 * unless Special sets it to DividerMin.
 */
using UnityEngine;

public class TextFitMyScreen : MonoBehaviour {

	public int Divider = 32;
	public int DividerMin = 23;
	public int DividerMax = 26;
	public float AlphaValue = 255;

	public bool WinGrow;
	public bool Grow;
	public bool Special;
	public float Timer;

	public bool Stay;


	void Awake () 
	{
		if(Special == true)
		{
			Divider = DividerMin;
		}
	}
	void Start () 
	{
		TextAdjustments();
		
		if(Special == true)
		{
			Divider = DividerMin;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Uses integer division: a 1280-pixel-wide screen with Divider 32 gives font size 40.
		guiText.fontSize = Screen.width/Divider;
		
		// Divider drops by one every 0.1 s and stops at 13.
		if(WinGrow)
		{
			Timer += Time.deltaTime;
			
			if(Timer > 0.1f) 
			{
				if(Divider > 13)
				{
					Divider -= 1;
				}
				Timer = 0;
			}
		}
		
		// Shrinks by one step every 0.02 s while Divider is 20 or more. Once below 20, the object
		// is destroyed one second later unless Stay is set.
		if(Grow)
		{
			
			Timer += Time.deltaTime;
			
			if(Divider < 20)
			{
				if (Timer > 1 && Stay == false)
				{
					Destroy(gameObject);
				}
			}
			else{
				
				if(Timer > 0.02f) 
				{
					
					Divider -= 1;
					
					Timer = 0;
				}
			}
			
		}
		
		// Alternates between DividerMin and DividerMax every half second.
		if(Special)
		{
			Timer += Time.deltaTime;
			
			if(Timer > 1f)
			{
				Timer = 0;
			}
			if(Timer > 0.5f)
			{
				Divider = DividerMax;
			}
			if(Timer < 0.5f)
			{
				Divider = DividerMin;
			}
		}
	}
	
	void TextAdjustments()
	{
		if(gameObject.name == "Text_Tips")
		{
			guiText.text = string.Empty;
		}
		if(gameObject.name == "StageDescriptions" || gameObject.name == "StageDescriptionsShadows")
		{	
			// The scene index minus 2 is the stage number: scene index 27 is stage 25, shown as "1
			// Stage left".
			int CurrentLevelIdentifier = Application.loadedLevel - 2;
			
			print (CurrentLevelIdentifier);
			int RemainLevel;
			RemainLevel = 26 - CurrentLevelIdentifier;
			
			if(RemainLevel > 1)
			{
				guiText.text = RemainLevel.ToString() + " Stages left";
			}
			if(RemainLevel == 1)
			{
				guiText.text = RemainLevel.ToString() + " Stage left";
			}
			
			if(RemainLevel == 0)
			{
				guiText.text = "Final Stage";
			}
			if(CurrentLevelIdentifier == 1)
			{
				guiText.text = "Tutorial";
			}
			
		}

		if(gameObject.name == "LevelsDetails")
		{
			// Scene index 7 gives "LVL: 5/26".
			int CurrentLevelIdentifier = Application.loadedLevel - 2;
					
			gameObject.guiText.text = "LVL: " + CurrentLevelIdentifier.ToString() + "/26";	
		}
		
	}
}
