/*
 * Turns this GUIText grey while the mouse is pressed over it and white again on release, then
 * branches on MenuButton.
 */
using UnityEngine;

public class ButtonRetry : MonoBehaviour {
	public GameObject PauseMenu;
	public Menus MenuButton = Menus.Resume;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.guiText.HitTest(Input.mousePosition))
			{
			if(Input.GetMouseButtonDown(0))
			{
				gameObject.guiText.color = Color.grey;
			}
			if(Input.GetMouseButtonUp(0)){
				gameObject.guiText.color = Color.white;
				switch(MenuButton){
					case(Menus.Resume):

				{  
					break;
				}
				}
				}
			}
	}
}
