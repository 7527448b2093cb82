/*
 * Submits the saved lives count and play time to Heyzap leaderboards when its GUIText is clicked
 * with MenuButton set to SubmitLives; the values are read from PlayerPrefs only once, in Start.
 */
using UnityEngine;

public class CheckIn : MonoBehaviour {

	public Menus MenuButton = Menus.Menu;
	public bool IsTest = false;
	public int Score  ;
	
	public int Minutes;
	public float Seconds;
	public int Hours;
	
	public bool IsNotTrue = false;
	// Use this for initialization
	void Start () {
	
	Score = PlayerPrefs.GetInt("LivesData");
	Seconds = PlayerPrefs.GetFloat("Seconds");
	Minutes = PlayerPrefs.GetInt("Minutes");
	Hours = PlayerPrefs.GetInt("Hours");
	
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
						case Menus.SubmitLives :
							SubmitHeyZapScores();
							break;
					}
				}
	
		}
	}

	

	void SubmitHeyZapScores()
	{

		Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
		Heyzap.start(Heyzap.FLAG_NO_OPTIONS, 123456789); 
		
		// The score is whole minutes, and Seconds is cast to int before dividing: Hours 1, Minutes
		// 5 and Seconds 130.7 give 5 + 2 + 60 = 67, labelled "1:5:130".
		Heyzap.submitScore( Minutes + ((int)Seconds/ 60) + (Hours *60) , Hours + ":" + Minutes + ":" + (int)Seconds  , "LtC" );
        Heyzap.submitScore(Score, "Lives Left: " + Score.ToString(), "LtS"); // Lives Saved

		
	}
	
}
