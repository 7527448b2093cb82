/*
 * Defines the Menus action list shared by every button script, plus the main-menu button
 * behaviour. A click released over the GUIText restores normal time, plays a click sound and
 * starts a coroutine named after the chosen action. Each coroutine waits WaitTime seconds, then
 * switches menu panels, loads a scene, opens a store page or quits. NewGameWait writes the
 * starting PlayerPrefs values, Continue reloads the saved LevelName, and Update greys the Continue
 * button while GameStatus is NewGame.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity stores these in scenes as their integer values, counted from Continue = 0, so inserting or
/// reordering members changes which action existing buttons run.
/// </summary>
public enum Menus  // public for other scripts
{
    Continue=0,
	Quit,
	NewGame,
	Resume,
	Pause,
	Menu,
	Retry,
	FacebookBack,
	FacebookVictory,
	Setting,
	NewLevel,
	HighButton,
	LowButton,
	GameMode,
	SurvivalMode,
	StoryMode,
	TimeAttackMode,
	SubmitBombTime,
	SubmitTimeAttackPoints,
	SubmitLives,
	Back,
	Rate,
	Purchase
};

// Main menu buttons!

public class MenuScript : MonoBehaviour {
	
	public Menus MenuButton = Menus.Continue;
	
	public float TimerMax = 1f;
	public float Timer ;
	
	public float StartTimer;
	
	public float WaitTime = 0.5f;
	
	public GameObject GameModeMenu;
	public GameObject StoryModeMenu;
	public GameObject MainMenuGameObject;
	// Use this for initialization

	public string GameStatus ;
	void Start ()
	{
		Time.timeScale=1;
		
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
						// WaitForSeconds runs on scaled time, so with timeScale left at 0 from a
						// pause, the coroutines below would never resume.
						Time.timeScale=1;	
						// play sound
						Instantiate(Resources.Load("MenuClickSound"));
					guiText.color= Color.white;
					switch (MenuButton)
					{
						case Menus.NewGame : // NewGame
		
						// Coroutines are started by method name, so renaming any of them means
						// changing the matching string too.
						StartCoroutine("NewGameWait");	
						
		
							break;
					case Menus.Continue :
		
			
							StartCoroutine("Continue");
							
							
							break;
					
							case Menus.Quit :
							StartCoroutine("QuitApp");
		
							break;
					
					case Menus.GameMode :
		
							StartCoroutine("LoadGameMode");
				
							break;
							
					case Menus.SurvivalMode :
							StartCoroutine("LoadSurvivalMode");
		
							break;
							
					case Menus.StoryMode :
						StartCoroutine("LoadStoryMode");
		
							break;
					
					case Menus.TimeAttackMode :
							StartCoroutine("TimeAttackMode");
							break;
							
					case Menus.Back : 
							StartCoroutine("GoBack");
							break;
					case Menus.Purchase : 
							StartCoroutine("PurchaseMe");
							break;
					}
				}
	
		}
		
		GameStatus = PlayerPrefs.GetString("GameStatus") ;
		
		// This runs every frame after the click code, so a Continue button stays grey while no
		// game has begun.
		if (GameStatus == "NewGame"  && MenuButton == Menus.Continue)
		{
			guiText.color = Color.grey;
		}

	}
	IEnumerator PurchaseMe()
	{
		yield return new WaitForSeconds(WaitTime);	
		Application.OpenURL("market://details?id=com.Burst");
	}

	IEnumerator GoBack()
	{
		yield return new WaitForSeconds(WaitTime);	
		gameObject.transform.parent.gameObject.SetActive(false);
		MainMenuGameObject.SetActive(true);
	}

	
	IEnumerator TimeAttackMode()
	{
		yield return new WaitForSeconds(WaitTime);	
		 PlayerPrefs.SetString("BombMenu", "HasNotBeenSeen");
			 Application.LoadLevel("TimeAttack_Mode");
	}
	
	IEnumerator LoadStoryMode()
	{
		yield return new WaitForSeconds(WaitTime);	
		StoryModeMenu.gameObject.SetActive(true);
		transform.parent.gameObject.SetActive(false);
		
	}
	
	IEnumerator LoadSurvivalMode()
	{
		yield return new WaitForSeconds(WaitTime);	
		
		PlayerPrefs.SetString("BombMenu", "HasNotBeenSeen");
		
	Application.LoadLevel("Bomb_Mode");
	}
	
	IEnumerator LoadGameMode()
	{
	yield return new WaitForSeconds(WaitTime);	
			GameModeMenu.gameObject.SetActive(true);
			transform.parent.gameObject.SetActive(false);
	}
	
	
	IEnumerator Continue()
	{
	yield return new WaitForSeconds(WaitTime);	
	// Nothing happens unless NewGameWait has stored GameBegun; ButtonMenu sets NewGame when a
	// level ends.
	if (GameStatus == "GameBegun"){
			Time.timeScale=1;	
	Application.LoadLevel(PlayerPrefs.GetString("LevelName"));
	}
	}
	
	IEnumerator NewGameWait()
	{
		yield return new WaitForSeconds(WaitTime);	
		Time.timeScale=1;			
		PlayerPrefs.SetInt("LivesData",100);	
		PlayerPrefs.SetString("Tutorial1", "NotDone");
		
		PlayerPrefs.SetString("GameStatus", "GameBegun");		
		PlayerPrefs.SetString("SpikeHelp", "") ;
		PlayerPrefs.SetString("FrogHelp", "");
		PlayerPrefs.SetString("BatHelp", "") ;
		PlayerPrefs.SetString("BattleHelp", "");			
		
		PlayerPrefs.SetInt("Hours", 0);
		PlayerPrefs.SetInt("Minutes", 0);
		PlayerPrefs.SetFloat("Seconds", 0);
		
		
		
			Application.LoadLevel(1);
	}
	
	IEnumerator QuitApp()
	{
		yield return new WaitForSeconds(WaitTime);	
		
	Application.Quit();
	}
}
