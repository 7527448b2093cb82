/*
 * Each frame counts objects tagged Enemy and Spawner, and the stage counts as cleared when both
 * counts are zero. In automatic mode it then destroys every DestroyMe object and activates
 * LoadNextLevelGO. In Manual mode it spawns LevelClearObject once at PortalPosition as its child.
 * On Stage_04, clearing also reports the mission once through GiftizBinding.
 */
using UnityEngine;

public class WinCondition : MonoBehaviour {

	public bool canExitStage;
	public GameObject LoadNextLevelGO;

	public float enemyCount;
	public float spawnerCount;

	public bool Manual;
	public int Count;

	public GameObject LevelClearObject;
	public Vector3 PortalPosition;
	public bool AutoPosition = true;

	public int MissionCompleteCount;
	// Use this for initialization
	void Start () 
	{
		if(AutoPosition == false)
		{
		// With AutoPosition off, the portal uses this fixed position instead of the inspector
		// value.
		PortalPosition = new Vector3(9.3f,2.9f,0);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		enemyCount = enemies.Length;
		
		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		spawnerCount = spawners.Length;

		// When only one of the counts is zero, neither branch runs and canExitStage keeps its
		// previous value.
		if(enemyCount >= 1 && spawnerCount >= 1)
		{
			canExitStage = false;

		}else if(enemyCount <= 0 && spawnerCount <= 0)
		{
			canExitStage = true;
			// MissionCompleteCount keeps the report to once per instance of this component.
			if(Application.loadedLevelName == "Stage_04" && MissionCompleteCount <= 0)
			{
				GiftizBinding.missionComplete();
					MissionCompleteCount = 1;
			}
		}

		// Runs on every cleared frame, repeating the tag search and activation each time.
		if(Manual == false && canExitStage == true)
		{
			GameObject[] destroyAllme = GameObject.FindGameObjectsWithTag("DestroyMe");
			for(int i = 0; i < destroyAllme.Length; i ++)
			{
				Destroy(destroyAllme[i]);
			}
			LoadNextLevelGO.SetActive(true);
		}
		// Count limits the portal spawn to the first cleared frame.
		if(Manual == true && canExitStage == true && Count == 0)
		{
			GameObject MyObject = Instantiate(LevelClearObject, transform.position, Quaternion.identity) as GameObject;
			MyObject.transform.position = PortalPosition;
			MyObject.transform.parent = this.transform;
			Count += 1;
		}



	}

	/// <summary>
	/// Performs the same cleanup and activation as the automatic path in Update.
	/// </summary>
	void WinStage()
	{
		GameObject[] destroyAllme = GameObject.FindGameObjectsWithTag("DestroyMe");
		for(int i = 0; i < destroyAllme.Length; i ++)
		{
			Destroy(destroyAllme[i]);
		}
		LoadNextLevelGO.SetActive(true);
	}
}
