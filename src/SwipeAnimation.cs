/*
 * Loops a swipe effect: the object is launched with velocity (X, Y), mirrored when Left is set,
 * and once it passes MaxRange from its start it is stopped, snapped back, its trail cleared, and
 * it waits TimerMax seconds before launching again.
 */
using UnityEngine;

public class SwipeAnimation : MonoBehaviour {

	public GameObject Trial;
	public TrailRenderer Trail;
	public float X = 10f;
	public float Y = 15f;
	public bool Go = true;
	public float MaxRange = 10f;
	public bool Left;
	public Vector3 StartPos;
	public bool CanMove;
	public float Timer = 0f;
	public float TimerMax = 1f;

	void Start () {
		TimerMax = 1f;
		CanMove = true;
		StartPos = transform.position;
		if (Left == true) {
			X = -X;
		}
	}
	void Update () {

		if(CanMove == false)
			Timer += Time.deltaTime;
		if(Timer > TimerMax){
			CanMove = true;
			Timer = 0;
		}
		if (Go == true && CanMove == true) {
			rigidbody.velocity = new Vector3(X,Y,0f);
			Go = false;
						}
		// && binds tighter than ||, so the trail shows right of the start, or left of it for a
		// left swipe.
		if(transform.position.x > StartPos.x || Left == true && transform.position.x < StartPos.x)
			Trail.time = 2f;
		if(Left != true){
		if(transform.position.x > StartPos.x+MaxRange){
				print("startagain1");
				Trail.time = 0f;
			rigidbody.velocity = new Vector3(0f,0f,0f);

				Go = true;
			transform.position = StartPos;
				CanMove = false;
			}
	}
		if (Left == true){
			if(transform.position.x < StartPos.x-MaxRange){
				print("startagain2");
				Trail.time = 0f;
				rigidbody.velocity = new Vector3(0f,0f,0f);

				Go = true;
				transform.position = StartPos;
				CanMove = false;
			}
		}
	}
}
