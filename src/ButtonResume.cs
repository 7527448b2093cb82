/*
 * Resume button for the pause menu: releasing a click over the GUIText sends UnPaused to
 * PauseMenu, whose PauseMenuScript clears IsPaused and so restores time and unfreezes enemies on
 * its next Update.
 */
using UnityEngine;

public class ButtonResume: MonoBehaviour {

	public Menus MenuButton = Menus.Resume;
	public GameObject PauseMenu;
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
					case Menus.Resume :
		
							PauseMenu.SendMessage("UnPaused");
							
							break;
					}
				}
	
		}
	}
}
