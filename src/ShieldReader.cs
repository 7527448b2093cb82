/*
 * Each frame, shows Target only while the GameController's GameControl has ShieldOn set and
 * ShieldCoolDown clear, and hides it otherwise.
 */
using UnityEngine;

public class ShieldReader : MonoBehaviour {

	public GameObject Target;
	public bool On;
	public GameObject GameController;
	// Use this for initialization
	void Start () {
	
	GameController = GameObject.FindGameObjectWithTag("GameController");
	
	}
	
	// Update is called once per frame
	void Update () {

	GameControl LinkedScript = GameController.GetComponent<GameControl>() ;
	if (LinkedScript.ShieldOn && !LinkedScript.ShieldCoolDown)
	{On = true;}else{On=false;}
	
	if (On){Target.SetActive(true);}
	else {Target.SetActive(false);}
	}
	
}
