/*
 * Sizes a GUIText font as screen width divided by Divider, so a smaller Divider gives larger text.
 * The WinGrow, Grow and Special flags animate Divider for growing, grow-then-vanish and blinking
 * effects. At start, objects with certain names get a stage-count label.
 */
using UnityEngine;

public class TextFitMyScreen2 : MonoBehaviour {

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
		// Every object starts at 23 after the text is set; Special objects then switch to
		// DividerMin.
		Divider = 23;

		if(Special == true)
		{
			Divider = DividerMin;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Uses integer division: a 1280-pixel-wide screen with Divider 23 gives font size 55.
		guiText.fontSize = Screen.width/Divider;

		// Divider drops by one every 0.1 s and stops at 13; from 23 that takes ten steps, about
		// one second.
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

		// Divider drops by one every 0.02 s while it is 20 or more. Once it is below 20, the
		// object is destroyed one second later unless Stay is set.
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

		// Alternates between DividerMin for the first half of each one-second cycle and DividerMax
		// for the second half.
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
			// The scene index minus 2 is the stage number, and 26 minus that gives stages left:
			// scene index 10 is stage 8, shown as "18 Stages left". Stage 1 is labelled Tutorial
			// instead.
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
		
	}
}
