/*
 * Moves a boss through its rigidbody. Each time attackTimer climbs past maxAttackTimer, the body
 * is launched vertically at wormSpeed. After a launch, a second timer runs to four times the
 * limit. It then flips the sign of wormSpeed and, if the boss is below heightMax, moves it
 * sideways to the x of one of three holes chosen at random. TakeDamage lowers Health, and the boss
 * is destroyed at zero.
 */
using UnityEngine;

public class WormBoss : MonoBehaviour {

	public float maxAttackTimer = 100f;
	public float wormAttackRate = 10f;
	float wormPlayerExtraDist = 50f;
	public GameObject firstWormHole;
	public GameObject secondWormHole;
	public GameObject thirdWormHole;
	public float heightMax; 
	float attackTimer;

	public int Health = 10;
	public float wormSpeed;
	float oppositeSpeedTimer;
	bool canChangeDirection;
	float wormStartSpeed;
	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Receives the hit message from the weak point and removes one point per hit.
	/// </summary>
	void TakeDamage()
	{
		Health -= 1;
	}

	void FixedUpdate () {
		// Adds one unit per second of physics time, so a positive speed grows and a negative one
		// moves toward zero.
		wormSpeed += 1 * Time.fixedDeltaTime;
		if(Health <= 0 )
		{
			Destroy(gameObject);
		}
		name = "WormBoss";

		// With the defaults of 100 and 10, attackTimer takes about ten seconds to pass 100, then
		// resets to 0 as the launch happens.
		if(attackTimer < maxAttackTimer)
		{
			attackTimer += wormAttackRate * Time.deltaTime;
		}else if(attackTimer > maxAttackTimer)
		{
			rigidbody.velocity = new Vector3(0,wormSpeed, 0);
			canChangeDirection = true;
			attackTimer = 0;
		}

		if(canChangeDirection == true)
		{
			oppositeSpeedTimer += wormAttackRate * Time.deltaTime;
		}

		// With the defaults, oppositeSpeedTimer must pass 400, about forty seconds after a launch.
		if(oppositeSpeedTimer > maxAttackTimer * 4f)
		{
			oppositeSpeedTimer = 0;
			canChangeDirection = false;
			wormSpeed = wormSpeed * -1;

			// Range with int arguments returns an integer from 0 to 14: up to 5 picks the first
			// hole, 6 to 9 the second, and 10 to 14 the third.
			float randomPosition = Random.Range(0,15);

			if(randomPosition <= 5)
			{
				if(transform.position.y < heightMax)
				{
				transform.position = new Vector3(firstWormHole.transform.position.x,transform.position.y,0);
				}
			}
			else if(randomPosition > 5 && randomPosition < 10  )
			{
				if(transform.position.y < heightMax)
				{
				transform.position = new Vector3(secondWormHole.transform.position.x,transform.position.y,0);
				}
			}
			else if(randomPosition >= 10 && randomPosition <= 15 )
			{
				if(transform.position.y < heightMax)
				{
					transform.position = new Vector3(thirdWormHole.transform.position.x,transform.position.y,0);
				}
			}

		}
	}
}
