/*
 * Each frame copies values from the GameControl on Target into this GUIText, according to which
 * flags are set. When several flags are set, the last one in this order overwrites the text.
 */
using UnityEngine;

public class SetTextToThis : MonoBehaviour {
	public GameObject Target;
	
	public bool BestTime;
	public bool BestTimeWithText;
	public bool ShowSeconds;


	public bool Points;
	public bool PointsScore;
	
	public bool PointsBest;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Target != null)
		{
			if(PointsBest)
			{
				GameControl script = Target.GetComponent<GameControl>();
				guiText.text = "Best Score: " + script.PointsBestScore.ToString();
			}

			if(Points)
			{
				GameControl script = Target.GetComponent<GameControl>();
				if(PointsScore)
				{
					guiText.text = "Score: " + script.Points.ToString();
				}else{
				guiText.text = script.Points.ToString();
				}
			}
			if(BestTime)
			{
				GameControl script = Target.GetComponent<GameControl>();
				// The best time is formatted to two decimals and parsed back, so the comparison
				// uses the rounded value: a best of 12.3456 is compared as 12.35.
				guiText.text = script.BombBestTime.ToString("F2");

				if(script.BombTimer >= float.Parse(guiText.text))
				{
					print ("LOL");
					// Turns yellow once BombTimer reaches the shown best; nothing here resets the
					// colour.
					guiText.color = Color.yellow;
				}
			}
			if(BestTimeWithText)
			{
				GameControl script = Target.GetComponent<GameControl>();
				guiText.text = "High Score: " + script.BombBestTime.ToString("F2");
			}
			if(ShowSeconds)
			{
				GameControl script = Target.GetComponent<GameControl>();
				guiText.text = script.BombTimer.ToString("F2") + " Seconds";
			}
		}
	}
}
