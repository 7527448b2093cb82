/*
 * Makes a GUIText label act as a menu button: pressing over it greys the text, and releasing over
 * it restores white and runs the action chosen by MenuButton. That action returns to scene 0,
 * reloads the current scene, or submits a saved best score to a Heyzap leaderboard.
 */
using UnityEngine;

public class ButtonMenu : MonoBehaviour {

	public bool EndLevel; // For death menu
	public bool PauseButton;
	public Menus MenuButton = Menus.Menu;
	// Use this for initialization
	void Start () {
		if (transform.parent.gameObject.name == "Buttons")
		{
		
			gameObject.AddComponent("TextFitMyScreen2");
		}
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
						case Menus.Menu :
						
						// EndLevel resets the run, so MenuScript greys its Continue button and the
						// next game starts its timer from zero.
						if (EndLevel)
						{
							PlayerPrefs.SetString("GameStatus", "NewGame");
							PlayerPrefs.SetFloat("Seconds", 0);
							PlayerPrefs.SetInt("Minutes", 0);
							PlayerPrefs.SetInt("Hours", 0);
						}
						if (PauseButton)
						{
							GameObject GameCounterObj = GameObject.Find ("GameCounter(Clone)");
						}
						// Marks the bomb menu unseen, so ButtonResumeNew waits for a click instead
						// of resuming on its own after the next load.
						PlayerPrefs.SetString("BombMenu", "HasNotBeenSeen");
							Application.LoadLevel(0);
					
							break;
							
						case Menus.Retry :
							Application.LoadLevel(Application.loadedLevel);
							
							
							break;
					
						case Menus.SubmitBombTime:
					
						
							Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
							Heyzap.start(Heyzap.FLAG_NO_OPTIONS, 123456789); 
						
							float highscore= PlayerPrefs.GetFloat("BombBestTime");
						// The score is the best time truncated, and the label is rounded to two
						// places: 12.346 submits 12, shown as "12.35".
						Heyzap.submitScore((int)highscore , highscore.ToString("F2") , "LtG" );
						
							
						break;
						
						case Menus.SubmitTimeAttackPoints:
						
						Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
							Heyzap.start(Heyzap.FLAG_NO_OPTIONS, 123456789); 
						
						int highscorePoints = PlayerPrefs.GetInt("PointsBestScore");
						Heyzap.submitScore(highscorePoints , highscorePoints.ToString() , "Lh3" ); 
							
						break;
								

					}
				}
	
		}
	
	
	}
}
