/*
 * Deducts a life through the GameController whenever a collider whose parent is tagged Player
 * enters or stays in this trigger. Standing inside therefore costs a life on every physics step.
 * While IsBomb is set the trigger does nothing; it becomes active once its parent's x scale grows
 * past 2.5.
 */
using UnityEngine;

public class TriggerKillPlayer : MonoBehaviour {
	public bool IsBomb;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(IsBomb)
		{
			if(transform.parent.localScale.x > 2.5f)
			{
				IsBomb = false;
			}
		}
	}

	void OnTriggerEnter(Collider col){
		// Unparented colliders are skipped before the parent's tag is read.
		if(col.gameObject.transform.parent != null)

		if(col.gameObject.transform.parent.gameObject.tag == "Player" && IsBomb == false)
		{
			KillPlayer();
		}

	}

	void OnTriggerStay(Collider col){
		if(col.gameObject.transform.parent != null)
			
			if(col.gameObject.transform.parent.gameObject.tag == "Player" && IsBomb == false)
		{
			KillPlayer();
		}
	}

	void KillPlayer()
	{
		GameObject GMController = GameObject.FindGameObjectWithTag("GameController");
		// Both lookups are checked, so a scene without a GameController skips the deduction.
		GameControl gameControllerscript = GMController != null ? GMController.GetComponent<GameControl>() : null;

		if(GMController != null && gameControllerscript != null)

		{
			GMController.SendMessage("DeductLife");
		}


	}
}
