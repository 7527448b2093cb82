/*
 * Mirrors IsOpened onto TheTarget's active state every frame. A click over the GUITexture toggles
 * IsOpened only when MenuButton is set to Setting, since its default is Pause, and Close clears
 * it.
 */
using UnityEngine;

public class SettingMenu : MonoBehaviour {

	public GameObject TheTarget;
	public Menus MenuButton = Menus.Pause;
	
	public bool IsOpened;
	// Use this for initialization
	void Start () {
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	
	if (IsOpened)
	{
		TheTarget.SetActive(true) ;
	}
	
	if (IsOpened == false)
	{
		TheTarget.SetActive(false) ;
	}
	
		if (guiTexture.HitTest(Input.mousePosition))
   		{
				if(Input.GetMouseButtonDown(0)) 
 				{
				}
		
 				if(Input.GetMouseButtonUp(0))
 				{
					
					switch (MenuButton)
					{
					case Menus.Setting :
		
						IsOpened = !IsOpened;
							
							break;
					}
				}
	
		}
	}
	void Close()
	{
		IsOpened = false;
	}
}
