/*
 * Drives a boss that fades in frozen, then repeatedly charges, marks and fires one to three
 * bullets from up to three spawn points while turning toward the player. Start calls FadeIn to
 * freeze the rigidbody, swap the shader and disable child colliders; Update runs FadeOut until
 * fadeTimer reaches fadeTimerMax, which restores movement, gravity and colliders and sets FadedIn.
 * Each shot cycle then picks a shot count, lights the charge particle, stops the Root rotation,
 * spawns marker particles and fires. Below about half health, Surprise switches to three shots per
 * cycle at alternating rates.
 */
using UnityEngine;

public class BossArcherControl : MonoBehaviour {

	public GameObject ShootSound;
	public GameObject Root;
	public GameObject ParticleAngry;
	public GameObject ParticleSpawn;
	public GameObject ChargeParticle;
	public GameObject ModelFrog;
	public GameObject player;
	public GameObject spawnPoint;   //public spawnpoints
	public GameObject secondPoint;
	public GameObject thirdPoint;
	public GameObject bullet;
	public float Timer = 0f;
	public float ShootTime = 0;
	Vector3 dir;
	public GameObject model;
	public float fadeTimer;
	public bool FadedIn;
	/// <summary>
	/// Holds 1, 2 or 3 from DecideOnShots, or 3 when RandomShooting is off.
	/// </summary>
	float randomSpawnSeed; 				// used to decide where and if to spawn bullet

	public float rotateSpeed = 2.5f;
	public float shootSpeed = 10f;
	public float shootHeightMultiplyer = 1.3f;
	public float jumpPower = 8f;
	Vector3 targetPosition;
	/// <summary>
	/// Values 1, 2 and 3 select spawnPoint, secondPoint and thirdPoint; Update steps them per shot
	/// and resets them to 1 each cycle.
	/// </summary>
	float shootPosition = 1f;
	float particlePosition = 1f;
	public float shootAngle;
	public float TimerMin = 0.6f;
	public float TimerMax = 1.5f;
	public float fadeTimerMax = 1f;
	public bool CanFadeIn = true;

	bool Decided;
	float TimerValueTemp;

	public float TimerN;
	public float TimerMaxN;
	public bool Surprise;
	public bool RandomShooting = true;
	public int HealthMax;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player");
		FadeIn();
		// Keeps the configured TimerMax so the Surprise phase can return to it after a fast burst.
		TimerValueTemp = TimerMax;
		PushPlayerBack PushBack = this.gameObject.GetComponent<PushPlayerBack>();
		// Example: HealthMax 10 gives a threshold of 10/2+1 = 6, so the Surprise phase starts at
		// health 5.
		HealthMax = PushBack.Health;
		}
	
	// Update is called once per frame
	void Update () {

		if(fadeTimer < fadeTimerMax){
			FadeOut();
								}
		if (FadedIn) {
			if (Surprise) {
					// TimerN cycles from 0 to TimerMaxN*2.7: below TimerMaxN the boss fires every
					// 0.75 seconds with the angry particle on, after it uses the stored TimerMax.
					// Example: TimerMaxN 2 gives 2 seconds fast, then 3.4 seconds slow.
					if(TimerN > TimerMaxN*2.7f)
					TimerN = 0;

					PushPlayerBack PushBack = this.gameObject.GetComponent<PushPlayerBack>();
				if(PushBack.Health < HealthMax/2+1){
					TimerN += Time.deltaTime;
					if(TimerN > TimerMaxN)
						{
						TimerMax = TimerValueTemp;
						TimerMin = TimerValueTemp;
						ParticleAngry.SetActive(false);
						RandomShooting = false;
						}
				else{
						ParticleAngry.SetActive(true);
						TimerMax = 0.75f;
						TimerMin = 0.75f;
						RandomShooting = false;
						}
					}
			}


		this.LookAt();
		Timer += Time.deltaTime;

		
		// Each Shoot takes the next spawn point, so the bullets of one volley leave from different
		// points.
		if (Timer > ShootTime) {
			for(int i = 0; i < randomSpawnSeed; i++){
			Shoot ();
				shootPosition ++;
			}	
			Timer = 0;
				                            }
		// Reached just after the reset above, so this block runs once per cycle.
		if (Timer == 0)
				{
				RotateMe Rotateit = Root.gameObject.GetComponent<RotateMe>();
				Rotateit.Stop = false;
				Decided = false;
				particlePosition = 1;
				shootPosition = 1;
			    if(RandomShooting)
				DecideOnShots();
			    if(RandomShooting == false)
					randomSpawnSeed = 3;
				}
		
		// Example: ShootTime 1.2 lights the charge after 0.6 seconds and spawns markers after
		// 0.96; Decided stops both from repeating.
		if (Timer > ShootTime - (ShootTime / 2) && Decided == false && Timer < ShootTime) {
			TurnOnCharge();
				}

		if (Timer > ShootTime - (ShootTime / 5) && Decided == false && Timer < ShootTime) {

			RotateMe Rotateit = Root.gameObject.GetComponent<RotateMe>();
			Rotateit.Stop = true;
			for(int i = 0; i < randomSpawnSeed; i++){
			SpawnMyParticle();
				particlePosition ++;
				}
			Decided = true;
				}

			}
	}
	void SpawnMyParticle(){

		if (particlePosition == 1) {
			targetPosition = spawnPoint.transform.position;
		}

		if (particlePosition == 2) {
			targetPosition = secondPoint.transform.position;
		}
		
		if (particlePosition == 3) {
			targetPosition = thirdPoint.transform.position;
		}
		GameObject spawnirino = Instantiate (ParticleSpawn, targetPosition, Quaternion.identity) as GameObject;
		// Parenting keeps the marker moving with the boss.
		spawnirino.gameObject.transform.parent = transform;
		
		spawnirino.transform.position = targetPosition;
	}
	void DecideOnShots(){
		randomSpawnSeed = Random.Range (1, 4);
	}
	void SetShootingPosition(){
		if (shootPosition == 1) {
			targetPosition = spawnPoint.transform.position;
		}
		
		if (shootPosition == 2) {
			targetPosition = secondPoint.transform.position;
		}
		
		if (shootPosition == 3) {
			targetPosition = thirdPoint.transform.position;
		}
	}
	
	void Jump(){
		rigidbody.velocity = new Vector3(0,jumpPower,0);
	}
	void LookAt(){
		// Look at player
		if (player != null) {
			Vector3 relativePosition = this.transform.position - player.transform.position;
			
			// Zeroing x and y keeps only the z and w parts, limiting the turn to the z axis.
			Quaternion rotation = Quaternion.LookRotation (relativePosition, Vector3.forward);
			rotation.x = 0;
			rotation.y = 0;
			this.transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotateSpeed);
		}
		}
	void Shoot(){
		Object.Instantiate (ShootSound);
		SetShootingPosition();
		TurnOffCharge();
		GameObject theBullet = Instantiate( bullet, targetPosition, Quaternion.identity) as GameObject;
		theBullet.transform.eulerAngles = this.transform.eulerAngles;
		// Example: dir (0.6, 0.8), shootSpeed 10 and multiplier 1.3 give velocity (6, 10.4, 0).
		dir = targetPosition - Root.transform.position;
		// Normalize direction to make sure Timer go to catch player doesn't go faster
		dir = dir.normalized;	
		theBullet.rigidbody.velocity = new Vector3(dir.x * shootSpeed, dir.y * shootSpeed * shootHeightMultiplyer,0);
		// Every shot redraws the cycle length, so in a volley only the last draw counts.
		ShootTime = Random.Range(TimerMin,TimerMax);
		
	}

	void TurnOnCharge(){
		ChargeParticle.transform.gameObject.SetActive(true);
	}
	void TurnOffCharge(){
		ChargeParticle.transform.gameObject.SetActive(false);
		}

	void OnCollisionEnter(Collision col){
		// With gravity on after the fade-in, each ground touch starts another jump.
		if(col.gameObject.tag == "Ground"){
		Jump();
		}
	}
	void FadeIn(){
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation |RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		fadeTimerMax = 1;
		model.renderer.material.shader = Shader.Find("Diffuse");
		foreach (Transform child in transform) {
			if(child.collider != null){
				child.collider.enabled = false;
							}
						}
		}
	void FadeOut(){
		// fadeTimer advances only while CanFadeIn is true, so FreezeEnemy pauses the fade-in.
		if (fadeTimer < fadeTimerMax && CanFadeIn)
						fadeTimer += Time.deltaTime;
				if (fadeTimer >= fadeTimerMax) {
			FadedIn = true;
			// Only Y is released, so the boss can fall and jump but not slide sideways.
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			rigidbody.useGravity = true;
						model.renderer.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
						foreach (Transform child in transform) {
								if (child.collider != null) {
										child.collider.enabled = true;
										}
								}
						
				}
		

		}
		
		/// <summary>
		/// These only affect the fade-in; once FadedIn, FadeOut is no longer called.
		/// </summary>
		public void FreezeEnemy(){
			CanFadeIn = false;
				}
		public void UnFreezeEnemy(){
			CanFadeIn = true;
			}
	}
