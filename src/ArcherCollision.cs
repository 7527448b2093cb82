/*
 * The contact that costs a life, as CollisionKillPlayer's trigger does: while CanKill, the
 * player's Body_Trigger or Head entering this trigger sends DeductLife to the GameController.
 * SnitchMovement clears CanKill while the snitch is frozen and sets it again when freed.
 */
using UnityEngine;

public class ArcherCollision : MonoBehaviour {

	public bool CanKill = true;

	void OnTriggerEnter(Collider col)
	{
		if(CanKill && (col.transform.name == "Body_Trigger" || col.transform.name == "Head"))
		{
			GameObject GMController = GameObject.FindGameObjectWithTag("GameController");
			GMController.SendMessage("DeductLife");
		}
	}
}
