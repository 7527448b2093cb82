/*
 * Starts the Heyzap service twice when the scene loads; its GUITexture click checks are in place
 * but perform no action.
 */
using UnityEngine;

public class Leaderboards : MonoBehaviour
{

	void Start ()
	{
		Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
		Heyzap.start(Heyzap.FLAG_NO_OPTIONS, 123456789); 
		}

	// Update is called once per frame
	void Update () 
	{
		if (guiTexture.HitTest(Input.mousePosition))
   		{
				if(Input.GetMouseButtonDown(0)) 
 				{
				
				}
		
 				if(Input.GetMouseButtonUp(0))
 				{

	
					

				}
	
		}
	}
}
