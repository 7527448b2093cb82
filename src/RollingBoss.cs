/*
 * Rolls an enemy along x and flips its direction every changeDirTimerMax seconds. Ground contact
 * is tracked through collisions with objects tagged Ground. The enemy jumps when the player is
 * within difference units and higher up. FreezeEnemy and UnFreezeEnemy do nothing in this class.
 */
using UnityEngine;

public class RollingBoss : MonoBehaviour {

	public float speed = 10f;
	private float changeDirTimer;
	public float changeDirTimerMax = 5f;
	private bool Grounded;
	private RaycastHit hit;
	public GameObject player;
	public float difference = 5f;
	private bool hasJumped;

	public float JumpHeight = 12f;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
	}

	/// <summary>
	/// Grounded is set on every stay contact with Ground and cleared on exit.
	/// </summary>
	void OnCollisionStay(Collision col){

		if(col.gameObject.tag == "Ground"){
			Grounded = true;
		}
	}
	
	void OnCollisionExit(Collision col){

		if(col.gameObject.tag == "Ground"){

			Grounded = false;
		}
	}

	// Update is called once per frame
	void Update () {



	
	}

	void FixedUpdate(){
		if(player != null){
		
		//this is how the boss will roll
		rigidbody.velocity = new Vector3(speed + speed *Time.deltaTime,rigidbody.velocity.y,0);

		//timer
			if(changeDirTimer < changeDirTimerMax){
				// For example, with a max of 5 the speed flips from 10 to -10 about every 5 s.
				changeDirTimer += Time.deltaTime;
			}else if(changeDirTimer > changeDirTimerMax ){
				changeDirTimer = 0f;
				speed *= -1;
			}

			if(Grounded){

			}

			// hasJumped blocks a repeat jump while the player stays near and the boss grounded. It is
			// reset as soon as either fails, including leaving the ground. A nearby player who is
			// not higher causes no jump.
			if(Vector3.Distance(player.transform.position,gameObject.transform.position) <= difference && Grounded){ //this makes so when player is near the vicinity, it will attempt to jump
				
				if(player.transform.position.y > transform.position.y && !hasJumped){
					print("JUMP");
					// This keeps the x velocity and sets y to JumpHeight. The roll on the next
					// step keeps that y velocity.
					rigidbody.velocity = new Vector3(rigidbody.velocity.x, JumpHeight,0);
					hasJumped = true;
				}

			}else{
				hasJumped =false;
			}
		}


		
	}

	public void FreezeEnemy(){

	}

	public void UnFreezeEnemy(){

	}
}
