/*
 * Quality buttons: releasing a click over the GUITexture saves "low" or "high" under the Quality
 * key and activates QualityGameObject. It then sends Close to ButtonSetting, which on a
 * SettingMenu sets IsOpened false, and sets the time scale back to 1.
 */
using UnityEngine;

public class QualityScript : MonoBehaviour {
	
	public GameObject QualityGameObject;
	public GameObject PauseMenu;
	
	public GameObject ButtonSetting;
	public Menus MenuButton = Menus.LowButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (guiTexture.HitTest(Input.mousePosition))
   		{
				if(Input.GetMouseButtonDown(0)) 
 				{
				}
		
 				if(Input.GetMouseButtonUp(0))
 				{
					switch (MenuButton)
					{
					case Menus.LowButton :
		
							SetLowQuality();
							
							break;
					case Menus.HighButton :
		
							SetHighQuality();
							
							
							break;

					}
				}
	
		}

	}
	
	void SetLowQuality()
	{
		PlayerPrefs.SetString("Quality", "low");
		QualityGameObject.SetActive(true);
		TurnOffStuff();
	}
	
	void SetHighQuality()
	{
		PlayerPrefs.SetString("Quality", "high");
		QualityGameObject.SetActive(true);
		TurnOffStuff();
	}
	
	void TurnOffStuff()
	{
		ButtonSetting.SendMessage("Close");
		Time.timeScale =1;
	}
}
