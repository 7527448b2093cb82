/*
 * Turns a touch swipe into a steady velocity. When a touch lifts, the vector from press to lift is
 * normalized. Each physics step then sets the velocity to that direction times acceleration. While
 * a finger is down, acceleration stays at its starting value; after lifting it decays. Three or
 * more touches reload the scene.
 */
using UnityEngine;
using System;

public class PlayerController : MonoBehaviour 
{
	public float acceleration;
	public float tempAcceleration;
	public float speedRate;
	public float gameGravity;
	public float maxSpeed;
	public float checkDistance;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	public bool isTouching;
	public float minimumLength;
	public bool tempStorageDone;
	// Use this for initialization
	void Start () 
	{
		tempAcceleration = acceleration;
		// Sets the global physics gravity along y, which affects every rigidbody in the scene.
		Physics.gravity = new Vector3 (0,gameGravity,0);
		tempStorageDone = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Touches are read every frame, so no press or lift is missed; the velocity that Swipe
		// sets up is applied at the next physics step.
		Swipe ();
	}

	void FixedUpdate () 
	{
	rigidbody.velocity = new Vector3 (currentSwipe.x * acceleration,currentSwipe.y * acceleration,0);
	}
	public void Swipe()
	{
		if(Input.touchCount > 0)
		{
			isTouching = true;
			acceleration = tempAcceleration;
		}
		else if(tempStorageDone)
		{
			isTouching = false;
			// The decay is tempAcceleration per second, so full speed fades in about one second.
			// For example, 10 with 0.02 s frames loses 0.2 per frame over about 50 frames; the last
			// frame can go slightly below zero.
			if(acceleration > 0){
				acceleration -= (tempAcceleration * Time.deltaTime);
			}
		}

		if(Input.touchCount >= 3){
			Application.LoadLevel(Application.loadedLevel); //just for testing stuff,it allows to restart stuff for testing,btw this will be removed when in final product
		}
		//to make sure you don't accidently make it zero
		if(Input.touches.Length > minimumLength)
		{
			// This runs only while the touch count is above minimumLength, and only the first
			// touch is read.
			Touch myTouch = Input.GetTouch(0);

			if(myTouch.phase == TouchPhase.Began){
				firstPressPos = new Vector2(myTouch.position.x,myTouch.position.y); 
			}
			//runs once on finger lift
			if(myTouch.phase == TouchPhase.Ended){ 
				secondPressPos = new Vector2(myTouch.position.x,myTouch.position.y);

				// For example, a press at (100,100) lifted at (400,500) gives (300,400), which
				// normalizes to (0.6,0.8). A tap with no movement normalizes to zero and stops the
				// player.
				currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x,secondPressPos.y-firstPressPos.y);

				//normalize the 2D sector to make it a unit vector,we don't want weird value going to clulcate where to go
				currentSwipe.Normalize();
			}
		}
	}
}
