/*
 * Makes an enemy dart away from the player-tagged object: every short random interval it picks one
 * of three directions, straight along its up axis or up plus left or right, and sets the rigidbody
 * velocity to SpeedMedian along it. FreezeEnemy halts movement, and FixedUpdate lets it move again
 * half a second later.
 */
using UnityEngine;

public class DitzMovement : MonoBehaviour {
	public GameObject Target;
	public GameObject MoveSound;
	public float Distance;
	public float MoveDistance;
	public Vector2 Speed;
	public float SpeedMedian;
	public float Velocity;
	public float Timer;
	public float TimerMax = 0.3f;
	public float RandomSeed;
	public bool CanMove;
	public float FreezeTime;
	// Use this for initialization
	void Start () {
		Target = GameObject.FindGameObjectWithTag("Player");
	}
	
	void FixedUpdate () {
		// FreezeTime counts from zero after FreezeEnemy; past 0.5 it re-enables movement and is
		// clamped so this check keeps passing.
		if(FreezeTime > 0.5){
			CanMove = true;
			FreezeTime = 0.5f;
			}
		else
			FreezeTime += Time.deltaTime;
		if (Target != null && CanMove == true) {
			AvoidPlayer();
		}
	}
	void AvoidPlayer(){
		Timer += Time.deltaTime;
		if (Timer > TimerMax) {
						RandomSeed = Random.Range(1,4);
						Timer = 0;
				}

		// Timer is zero only on the frame it was reset, so a new interval between 0.1 and 0.2
		// seconds is drawn once per pick.
		if (Timer == 0)
						TimerMax = Random.Range (0.1f, 0.2f);
		Distance = Vector3.Distance(Target.transform.position, transform.position);
		Velocity = SpeedMedian;
		if (RandomSeed == 1) {
						rigidbody.velocity = transform.up * Velocity;

		}
		if (RandomSeed == 2){
			rigidbody.velocity = transform.up * Velocity;
			
			// Diagonal moves add a sideways part of equal size, so their speed is about 1.41 times
			// SpeedMedian.
			rigidbody.velocity += -transform.right * Velocity;

				}

		if (RandomSeed == 3) {
			rigidbody.velocity = transform.up * Velocity;
			rigidbody.velocity += transform.right * Velocity;
						}
	}
	void RandomMovement(){
		if (Timer > TimerMax) {
			rigidbody.velocity = new Vector3(0,0,0);
						Speed = new Vector2(Random.Range (-SpeedMedian, SpeedMedian), Random.Range (-SpeedMedian, SpeedMedian));
						Timer = 0;
				}
		if (Timer == 0)
						TimerMax = Random.Range (0.2f, 0.6f);

				Timer += Time.deltaTime;
				rigidbody.velocity = new Vector3 (Speed.x, Speed.y, 0);
	}
	void FreezeEnemy(){
		CanMove = false;
		FreezeTime = 0;
		}
	void UnFreezeEnemy(){
		CanMove = true;
		}
}
