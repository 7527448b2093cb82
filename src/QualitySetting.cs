/*
 * Picks a graphics level from screen width at start. On the first physics step it turns the
 * children of every object tagged Medium or High on or off to match, then deactivates itself so
 * this runs once. A 1920-wide screen gets low, with Medium and High children off; a 1280-wide
 * screen gets medium, with Medium on and High off.
 */
using UnityEngine;

public class QualitySetting : MonoBehaviour {
	public string QualityString;
	// Use this for initialization
	void Start () {
		if(Screen.width > 1300)
		{
			QualityString = "low";
		}
		else{
			QualityString = "medium";
		}

	}
	
	void FixedUpdate () {
		// An empty string sets high and disables the object, but the method keeps running, so the
		// high branch below still turns the High children on.
		if(QualityString == string.Empty)
		{
			QualityString = "high";
			gameObject.SetActive(false);
		}
		if(QualityString == "low")
		{
			MediumQualityOff();
			HighQualityOff();
			gameObject.SetActive(false);
		}
		if(QualityString == "medium")
		{
			MediumQualityOn();
			HighQualityOff();
			gameObject.SetActive(false);
		}
		if(QualityString == "high")
		{
			HighQualityOn();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only direct children of tagged objects are toggled; the tagged parents stay as they are.
	/// </summary>
	void MediumQualityOn()
	{
		GameObject[] MediumQualitys = GameObject.FindGameObjectsWithTag("Medium");
		foreach(GameObject MediumQualityParent in MediumQualitys)
		{
			foreach(Transform child in MediumQualityParent.transform)
			{
				child.gameObject.SetActive(true);
			}
		}
	}

	void MediumQualityOff()
	{
		GameObject[] MediumQualitys = GameObject.FindGameObjectsWithTag("Medium");
		foreach(GameObject MediumQualityParent in MediumQualitys)
		{
			foreach(Transform child in MediumQualityParent.transform)
			{
				child.gameObject.SetActive(false);
			}
		}
	}

	void HighQualityOn()
	{
		GameObject[] HighQualitys = GameObject.FindGameObjectsWithTag("High");
		foreach(GameObject HighQualityParent in HighQualitys)
		{
			foreach(Transform child in HighQualityParent.transform)
			{
				child.gameObject.SetActive(true);
			}
		}
	}

	void HighQualityOff()
	{
		GameObject[] HighQualitys = GameObject.FindGameObjectsWithTag("High");
		foreach(GameObject HighQualityParent in HighQualitys)
		{
			foreach(Transform child in HighQualityParent.transform)
			{
				child.gameObject.SetActive(false);
			}
		}
	}

	void OnGUI()
	{

	}

}
