/*
 * Handles an enemy touching the player. A trigger hit on Body_Trigger or Head tells the
 * GameController to deduct a life. Unless ShieldOn is set, it also disables the collider on that
 * part's parent and runs KillPlayer. KillPlayer spawns a copy named Dummy at the same pose, sends
 * DeductLife, may open the bat help scene, and destroys this enemy.
 */
using UnityEngine;

public class CollisionKillPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		// Player parts are matched by object name, so renaming them stops hits from counting.
		if(col.transform.name == "Body_Trigger" || col.transform.name == "Head")
		{
			// Requires an object tagged GameController that carries GameControl;
			// FindGameObjectWithTag returns null when none exists.
			GameObject GMController = GameObject.FindGameObjectWithTag("GameController");
			GameControl gameControllerscript = GMController.GetComponent<GameControl>();
			GMController.SendMessage("DeductLife");
			if(gameControllerscript.ShieldOn == false)
			{
				col.transform.parent.collider.enabled = false;
			KillPlayer();
			}
		}
		

	}

	void KillPlayer()
	{
		// Dummy is a full copy of this enemy, this script included, placed at the same position
		// and rotation.
		GameObject Dummy = 
		Instantiate(transform.gameObject, transform.position, Quaternion.Euler(transform.transform.eulerAngles.x, transform.transform.eulerAngles.y, transform.transform.eulerAngles.z)) as GameObject;
		Dummy.name = "Dummy";
		Dummy.transform.eulerAngles = this.transform.eulerAngles;
		GameObject GMController = GameObject.FindGameObjectWithTag("GameController");
		GameControl gameControllerscript = GMController.GetComponent<GameControl>();
		gameControllerscript.SendMessage("DeductLife");
		OpenBatHelp();
		Destroy(gameObject);
	}

	/// <summary>
	/// Disables each direct child's collider and marks it as a trigger.
	/// </summary>
	void ActivateTrigger()
	{
		foreach (Transform child in this.transform)
		{
			if(child.gameObject.collider != null )
			{
				child.gameObject.collider.enabled = false;
				child.gameObject.collider.isTrigger = true;
			}
			
		}


	}

	void OpenBatHelp()
	{
		// Only bats show help, matched by the prefab or clone name. It is shown once, while the
		// BatHelp string is still empty, and never in Bomb_Mode.
		if(gameObject.name == "Enemy_01_Bat" || gameObject.name == "Enemy_01_Bat(Clone)")
		{
		
		string BatCount = PlayerPrefs.GetString("BatHelp");
		if(BatCount.Length <= 0)
		{
			if(Application.loadedLevelName != "Bomb_Mode")
			{
			print ("Load Bat Help Page");
			Application.LoadLevel("Menu_Help_Bat");
			// The load is applied after this frame, so loadedLevelName is still the stage being
			// left when LevelLeft is stored.
			PlayerPrefs.SetString("LevelLeft", Application.loadedLevelName);
			PlayerPrefs.SetString("BattleHelp","HelpBat");
			PlayerPrefs.SetString("BatHelp","Done");
			
		}
		}



		}

	}
}
