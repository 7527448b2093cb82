/*
 * Loads the next scene by build index when a Player-tagged object collides, but only after
 * Activate has run.
 */
using UnityEngine;

public class LevelExit : MonoBehaviour 
{
	public bool isActive;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void Activate()
	{
		// Hides the exit's particle effect as the exit becomes usable.
		particleSystem.renderer.enabled = false;
		isActive = true;
	}

	void OnCollisionEnter (Collision col)
	{
		if(isActive == true)
		{					
			if(col.transform.gameObject.tag == "Player" )
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
	}
}
