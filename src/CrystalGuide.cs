/*
 * Counts objects by tag each frame and shows GuideBody once every enemy is gone while a spawner
 * still remains. This script never clears ShowGuide, so once on, the guide stays visible even if
 * enemies return.
 */
using UnityEngine;

public class CrystalGuide : MonoBehaviour {

	public GameObject GuideBody;
	public float enemyCount;
	public float spawnerCount;

	public bool ShowGuide;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		spawnerCount = spawners.Length;
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		enemyCount = enemies.Length;

		if(enemyCount <= 0 && spawnerCount >= 1)
		{
			ShowGuide = true;
		}


		if(ShowGuide == true)
		{
		GuideBody.SetActive(true);
		}
		if(ShowGuide == false)
		{
			GuideBody.SetActive(false);
		}
	}
}
