/*
 * An enemy that reacts to a player colliding while SwipeClassPc.Blasting is set. Such a hit marks
 * the player for pushback, and takes one health only when neither isFinalBoss nor NotBoss is set.
 * An ordinary enemy at zero health spawns effects and is destroyed. The final boss instead falls
 * asleep: it signals FinalCrystal, drops under gravity for sleepTimerMax seconds, then wakes with
 * 3 health. Each frame the player's PushBack is cleared once their Velocity falls to 5 or below.
 */
using UnityEngine;
using System.Collections.Generic;
public class PushPlayerBack : MonoBehaviour {
	public int Health = 15;
	public GameObject FinalCrystal;
	public GameObject HitSound; //this makes the sound
	public GameObject DeathParticle; //this makes a visual death effect
	public GameObject HealthBarPrefab;
	public float Timer = 1.5f;
	private float PushTimer = 0.5f;
	public List <GameObject>HealthBar;
	public GameObject Player;
	public bool StartPushTimer;
	public float crystalSpeed = 5f;
	public  Vector3 dir;
	public bool isFinalBoss;
	private float sleepTimer;
	public bool isSleeping;
	public bool hasFallenAsleep; //this will make sure it only falls asleep once, need a better way of doing this
	public float sleepTimerMax = 10f;
	public bool CanPush = true;
	public bool NotBoss;
	private RigidbodyConstraints defaultConstraints;
	public GameObject crystal;
	public float startZ;
	// Use this for initialization
	void Start () {

	//this is so the player can be linked
		Player = GameObject.FindGameObjectWithTag("Player");

		defaultConstraints = rigidbody.constraints;
		startZ = transform.position.z;
	
	}
	
	// Update is called once per frame
	void Update () {

		if(isFinalBoss){//this is the final boss part
			if(isSleeping){
				// While asleep CanPush is false, which also stops SpawnDeathParticle from
				// producing effects.
				CanPush = false;
				if(crystal != null && isSleeping) {
					if(crystal.transform.position.z > 0){
					}
				}
				// StopMoving is sent every frame of sleep. DontRequireReceiver keeps it from
				// erroring when no component handles it.
				gameObject.SendMessage("StopMoving",SendMessageOptions.DontRequireReceiver);
				rigidbody.useGravity = true;
			 if(sleepTimer < sleepTimerMax){

				// The boss wakes once sleepTimer passes sleepTimerMax. For example, with 10 it
				// sleeps for about 10 s, then resets its rotation, gets Health 3 and has gravity
				// off again.
				sleepTimer += Time.deltaTime;

				 }else if(sleepTimer > sleepTimerMax){
				transform.rotation = Quaternion.identity; //so i can reset the position back to default...personal preferences
					// Clearing hasFallenAsleep lets the next drop to zero health put the boss to
					// sleep again.
					hasFallenAsleep = false;
				Health = 3; 		
				gameObject.SendMessage("ResumeMoving",SendMessageOptions.DontRequireReceiver);
				sleepTimer = 0;
				isSleeping = false;
				rigidbody.useGravity = false;
				rigidbody.constraints = defaultConstraints; //this means unfreeze all the movement
				
			}
				
			}
			if(!isSleeping){
				CanPush = true;
				rigidbody.useGravity = false;
			}
			
		}

		// All enemy logic below runs only while the player reference is non-null.
		if(Player != null){
		//normal enemy--this is the normal control just for all the bots
		if(Health <= 0 && !isFinalBoss){
			// Five calls give up to five hit sounds and ten particles, but only when CanPush is
			// true.
			SpawnDeathParticle();
			SpawnDeathParticle();
			SpawnDeathParticle();
			SpawnDeathParticle();
			SpawnDeathParticle();
				Destroy(gameObject);
			}else if(Health <= 0 && isFinalBoss && !hasFallenAsleep){ //for final boss! it will make the crystal appear.

				print("i'm moving out mate");

				// hasFallenAsleep guards this branch, so StartTimerFunction is sent once per
				// sleep.
				FinalCrystal.SendMessage("StartTimerFunction"); 
				isSleeping = true;
				hasFallenAsleep = true;
			

			}

			if(hasFallenAsleep){

				// GoFowardAlways is sent to FinalCrystal every frame until the boss wakes.
				FinalCrystal.SendMessage("GoFowardAlways");

			}


			//Player Push back
		SwipeClassPc p = Player.gameObject.GetComponent<SwipeClassPc>();
		// After a push, once the player has slowed to 5 or below, PushBack is cleared and
		// PushTimer is reloaded from Timer.
		if(p.Velocity <= 5 && StartPushTimer ){

			p.PushBack = false;
				PushTimer = Timer; 
			StartPushTimer = false;

		}

		// A player at rest cancels the pending timer but leaves PushBack as it is.
		if(p.Velocity == 0){

			StartPushTimer = false;
		}


		if(StartPushTimer){
			PushTimer -= Time.deltaTime;
		}
		if(PushTimer <= 0){
		}
		}

	}


	void SpawnDeathParticle(){ //this just shows the death of a particle
					if(CanPush){
					Instantiate(HitSound,transform.position,Quaternion.identity);
			Instantiate(DeathParticle,transform.position,Quaternion.identity);
				Instantiate(DeathParticle,transform.position,Quaternion.identity);
			}
	}



	void OnCollisionEnter(Collision col){

		// Only a blasting player counts. HurtBoss runs first, and then the push state is set.
		if(col.transform.tag == "Player"){
			SwipeClassPc p = col.gameObject.GetComponent<SwipeClassPc>();

				if(p.Blasting){
					if(!isFinalBoss && !NotBoss){
					HurtBoss();
					
					}

					StartPushTimer = true;
					p.PushBack = true;
				}
				

		}
	
	}
	
void OnCollisionStay(Collision col){
		

	
	if(col.transform.tag == "Player"){
		
		SwipeClassPc p = col.gameObject.GetComponent<SwipeClassPc>();
		
				if(p.Blasting){
				
			}
	
		
	}
}
void OnCollisionExit(Collision col){

	if(col.transform.tag == "Player"){
	
	
	SwipeClassPc p = col.gameObject.GetComponent<SwipeClassPc>();
	
		if(p.Blasting){
		}
	}
}

	/// <summary>
	/// The effect is spawned before the health drops, and it still depends on CanPush.
	/// </summary>
	void HurtBoss(){

		SpawnDeathParticle();
		Health -= 1;
	}
}
