/*
 * Runs the three game modes, chosen by the BombControl and TimeAttackMode flags: a lives-based
 * stage mode, a survival mode (BombControl) whose timer counts up until death, and a timed mode
 * that counts down from 60 seconds. Start reads saved values from PlayerPrefs, finds the camera,
 * player and descriptions objects by tag, and spawns the shield and, in stage mode, a counter
 * object. Update runs the shield cooldown, both clocks, best-score saving and the delayed scene
 * reload after a death. DeductLife handles a hit: it either uses up the shield, or goes through
 * AddDeadPlayer, which destroys the player and starts the reload countdown.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

	public GameObject SoundFast;
	public GameObject SoundSlow;
	public bool ShieldOn;
	public GameObject MainCamera;
	public bool Started;
	public bool TimeAttackMode;
	public int Points;


	public bool BombControl;
	public float BombTimer;
	public bool PlayerIsDead;
	public GameObject BombMenuDone;
	private Vector3 MainCameraPos;
	public float BombBestTime;
	public int PointsBestScore;
	public GameObject PlayerDeadBody;
	public GameObject DeathSound;
	private GameObject Player;
	public GameObject TimeCounter;

	public bool IsHit;

	public int Lives = 100;
	public int LivesStart = 100;

	public GUIText LivesDisplay; 

	private bool StartTimer;
	private float Timer = 0f;
	private float TimerMax = 2f;

	public GameObject Descript;


	public float TimeAttackClock;
	public float TimeAttackClockMax;


	public bool ShieldCoolDown;
	public float ShieldCoolDownTimer;


	public int Count;
	// Use this for initialization
	void Start () {


		// The shield carries over from PlayerPrefs only in stage mode. A saved "ShieldIsOn" turns
		// it on.
		if( PlayerPrefs.GetString ("Shield") == "ShieldIsOn" && !BombControl && !TimeAttackMode){
			ShieldOn = true;
		}

		ShieldCoolDownTimer = 0.6f;

		PointsBestScore = PlayerPrefs.GetInt("PointsBestScore");
		TimeAttackClockMax = 60f;
		TimeAttackClock = TimeAttackClockMax;

		// Stage mode starts at once on every scene except Stage_01, where Started stays false
		// here.
		if(!BombControl && !TimeAttackMode && Application.loadedLevelName != "Stage_01"){ //dirty
			Started = true;
		}

		//Bomb Timer
		BombBestTime = PlayerPrefs.GetFloat("BombBestTime");
		MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		MainCameraPos = MainCamera.transform.position;
		if(BombControl){
			BombTimer = 0f;
			BombMenuDone.SetActive(false);
		}

		if(!BombControl && !TimeAttackMode ){
			LivesDisplay.gameObject.transform.position = new Vector3(0.2f,0.89f,13.75129f);
		}

		LivesDisplay.font.name = "Transformers Movie";
		Descript = GameObject.FindGameObjectWithTag("Descriptions");
		// This overrides the field default, so the reload after a death waits 1 s rather than 2.
		TimerMax = 1f;
		Player = GameObject.FindGameObjectWithTag("Player");
		if(!BombControl && !TimeAttackMode ){
			PlayerPrefs.SetString("LevelName",Application.loadedLevelName);
		}

		if(!BombControl && !TimeAttackMode )
		{
			LoadData();
			TimeCounter = Instantiate(Resources.Load("GameCounter")) as GameObject;
		}
		Instantiate(Resources.Load("Shield"));
	}
	
	// Update is called once per frame
	void Update () {


		if(ShieldCoolDown){
			// Count is a one-shot flag, so the shield-off sound spawns only once per cooldown.
			if(Count == 0){
				Instantiate(Resources.Load("SoundShieldOff"));
				Count = 1;
			}
			ShieldCoolDownTimer -= Time.deltaTime;
		}

		// The timer is reset to 1 rather than left negative, so this block runs only once per
		// cooldown. Clearing ShieldOn here means the next DeductLife costs a life.
		if(ShieldCoolDownTimer <= 0){
			ShieldCoolDown = false;
			ShieldOn = false;
			Count = 0;
			ShieldCoolDownTimer = 1f;

		}



		//Time Attack
		if(TimeAttackMode){
			if(TimeAttackClock != 0){

				// Under 10 seconds the slow sound plays. SoundFast is only ever switched off in
				// this block.
				if(TimeAttackClock < 10){
						SoundSlow.audio.enabled = true;
				}else{
						SoundSlow.audio.enabled = false;
						SoundFast.audio.enabled = false;
				}
			}else{
				SoundSlow.audio.enabled = false;
				SoundFast.audio.enabled = false;
			}
			if(Points > PointsBestScore){
				PointsBestScore = Points;
				PlayerPrefs.SetInt("PointsBestScore",PointsBestScore);
			}

			if(TimeAttackClock > 0){
				if(Started){
					TimeAttackClock -= Time.deltaTime;
				}
				LivesDisplay.text = TimeAttackClock.ToString("F2");
			}else{
				TimeAttackClock = 0;
				LivesDisplay.text = "0";
			}

			if(TimeAttackClock == 0){
				if(Player != null){
					SwipeClassPc p = Player.GetComponent<SwipeClassPc>();
					p.CanMove = false;
				}
				BombMenuDone.SetActive(true);
			}

		}

		// The survival timer runs only once Started is set. Whenever it passes the best time, the
		// best time is saved that same frame.
		if(BombControl && !PlayerIsDead){

			if(Started) {
				BombTimer += Time.deltaTime;
			}


			LivesDisplay.text = BombTimer.ToString("F2");
			if(BombTimer > BombBestTime){
				BombBestTime = BombTimer;
				PlayerPrefs.SetFloat("BombBestTime",BombBestTime); 
			}
		}

		// After death this runs every frame: it saves a new best time, puts the camera back and
		// shows the end menu.
		if(BombControl && PlayerIsDead && Started){

			if(BombTimer > BombBestTime){
				BombBestTime = BombTimer;
				PlayerPrefs.SetFloat("BombBestTime",BombBestTime); 
			}
			MainCamera.transform.position = MainCameraPos;
			BombMenuDone.SetActive(true);
		}

		if(!Started && BombControl){
			 

		}


		// The death reload is skipped in timed mode. StartTimer is set by AddDeadPlayer. Once
		// Timer passes TimerMax, TimeCounter gets SetTime (stage mode only) and the current scene
		// reloads.
		if(!BombControl || !Started ){
			if(!TimeAttackMode ){
				if(Lives <= 0){
					Time.timeScale = 1f;
				}

				if(StartTimer){
					Timer += Time.deltaTime;
					if(Timer > TimerMax){
						if(!BombControl){
							TimeCounter.SendMessage("SetTime");
						}
						Application.LoadLevel(Application.loadedLevel);
					}
				}
			}
		}
	}

	void DisplayLives(){
		LivesDisplay.text = Lives.ToString();
	}
	/// <summary>
	/// A shielded hit only starts the cooldown and saves the shield as off. ShieldOn stays true
	/// until the cooldown ends, so further hits in that window also cost nothing. Unshielded, a hit
	/// kills at once in survival or timed mode. In stage mode IsHit limits the loss to one life per
	/// scene load, because only LoadData clears IsHit.
	/// </summary>
	void DeductLife(){

		//Shield Only
		if(ShieldOn){
			PlayerPrefs.SetString("Shield","ShieldIsOff");
			ShieldCoolDown = true;
		}


		if(!ShieldOn){

		if(BombControl || TimeAttackMode){

			AddDeadPlayer();
			PlayerIsDead = true;


		}

		if(!BombControl && !TimeAttackMode){
			if(!IsHit ){
				Lives -= 1;
				SaveData();
				if(Lives <= 0){
					AddDeadPlayer();
					print("CallGameOver");
					// On the last life the GameOver scene loads and the stored lives go back to
					// LivesStart. For example, Lives 1 drops to 0, and the saved LivesData becomes
					// 100 for the next game.
					Application.LoadLevel("GameOver");
					PlayerPrefs.SetString("GameStatus","NewGame");
					Lives = LivesStart;	
					SaveData();
				}else{
							IncreaseCount();
							AddDeadPlayer();
				}
				IsHit = true;


			}
		}
	}
	}

	void AddDeadPlayer(){


		// StartTimer is set by the first call, so only that call spawns a body, even when two
		// hits come in one frame. It spawns a body with the player's rotation and two death
		// sounds, destroys the player and starts the countdown.
		if(!StartTimer){
			if(Player != null){
				Instantiate(PlayerDeadBody,Player.transform.position,Quaternion.Euler(Player.transform.eulerAngles.x,Player.transform.eulerAngles.y,Player.transform.eulerAngles.z));
				Instantiate(DeathSound,Player.transform.gameObject.transform.position,Quaternion.identity);
				Instantiate(DeathSound,Player.transform.gameObject.transform.position,Quaternion.identity);

				Destroy(Player.gameObject);
				StartTimer =  true;
			}
		}
	}

	void IncreaseCount(){

		if(Descript.gameObject != null){
			Descript.SendMessage("AddCount");
		}
	}


	 /// <summary>
	 /// Every change to lives is written to PlayerPrefs and shown on screen together.
	 /// </summary>
	 void SaveData() { 
				PlayerPrefs.SetInt("LivesData", Lives);	
	DisplayLives();
	} 
	void LoadData() { 
		IsHit = false;
		Lives = PlayerPrefs.GetInt("LivesData");	
						// PlayerPrefs returns 0 for a missing key, so a first run, or a stored 0,
						// starts with LivesStart.
						if(Lives == 0){

							Lives = LivesStart;

						}
		DisplayLives();
	} 


}
