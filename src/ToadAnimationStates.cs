/*
 * Plays the toad's animations from three flags: Stomp cross-fades to stomping, Shoot to shooting
 * until 5 seconds in, Jump to jumping at triple speed until 2 seconds in. Shoot and Jump clear
 * Stomp, and Jump is checked last, so it wins a same-frame conflict.
 */
using UnityEngine;

public class ToadAnimationStates : MonoBehaviour {

	public bool Shoot = false;
	public bool Jump = false;
	public bool Stomp = false;
	public float AnimationSpeed = 1f;
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		foreach(AnimationState state in animation) {
			state.speed = AnimationSpeed;
		}
		if (Stomp == true) {
			animation.CrossFade("Toad_Stomping",0.1f);
		
				}

		if (Jump == false) {
				animation["Toad_Jumping"].speed = 0f;
		}
		if (Shoot == true) {
			Stomp = false;
			animation.CrossFade("Toad_Shooting",0.1f);
			if(animation["Toad_Shooting"].time >= 5f)
				Shoot = false;
		}
		if (Jump == true) {
			animation["Toad_Jumping"].speed = 3f;
			Stomp = false;
			animation.CrossFade("Toad_Jumping",0.1f);
			if(animation["Toad_Jumping"].time >= 2f)
				Jump = false;
		}
}
	public void JumpNow(){
		Jump = true;
	}
	public void ShootNow(){
		Shoot = true;
	}
}
