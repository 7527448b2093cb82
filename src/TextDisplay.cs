/*
 * When Score is set, shows the LivesData value from PlayerPrefs once at start; GetInt returns 0 if
 * the key is missing.
 */
using UnityEngine;

public class TextDisplay : MonoBehaviour {
	public bool Score;
	public int Lives;
	// Use this for initialization
	void Start () {
		if(Score == true)
		{
			Lives = PlayerPrefs.GetInt("LivesData");
			guiText.text = Lives.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
