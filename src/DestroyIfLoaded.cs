/*
 * Destroys its object on load when the stored RetryCount is 1; otherwise an object named
 * StageDescriptions is moved to y 1.3.
 */
using UnityEngine;

public class DestroyIfLoaded : MonoBehaviour {

	public int Count;

	void Awake()
	{
		Count = PlayerPrefs.GetInt("RetryCount");
		if(Count == 1)
		{
			Destroy(gameObject);
		}
	}
	void Start () 
	{
		if(gameObject.name == "StageDescriptions")
		{
			transform.position = new Vector3(transform.position.x, 1.3f, transform.position.z);
		}

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Increments Count and writes it to RetryCount.
	/// </summary>
	void AddCount()
	{
		Count += 1;
		PlayerPrefs.SetInt("RetryCount", Count);
	}
}
