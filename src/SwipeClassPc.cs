/*
 * Turns a mouse or touch swipe into a dash of the player's rigidbody and pans the camera with it.
 * A swipe reader records the press point, waits until the drag exceeds SwipeRange, stores the
 * normalized direction in currentSwipe and calls DashPlayer, which sets Velocity and raises Blast.
 * Update then drives the body along currentSwipe at Velocity while decaying Velocity by 1.5 ×
 * SpeedStop per second; at zero the dash ends and the body falls at a constant Gravity speed.
 * ReadFPS measures the frame rate once to choose TimerMax, the hold delay before a dash fires.
 */
using UnityEngine;
using System;

public class SwipeClassPc : MonoBehaviour {

    public bool SpeedBoost;
    public GameObject QualitySetObject;
    public GameObject MyMainCamera;
    public bool Bulleyes;
    /// <summary>
    /// 0 until ReadFPS has measured once; then 1, and measuring stops.
    /// </summary>
    public int CountIt;
    public GameObject ParticleCharging;
    public GameObject ParticleCharged;
    public GameObject Ring;
    public bool RingGrows;
    public bool Lightning = true;
    public float RingGrowSpeed = 14;
    public float RingMaxGrowth = 4f;
    public GameObject cursor;
    public GameObject cursor2;
    public GameObject Angle;
    public Vector3 mousePos;
    public float Gravity;
    Vector2 currentSwipe;
    /// <summary>
    /// Swipe length in screen pixels while dragging; DashPlayer then replaces it with DistanceMax
    /// or DistanceMin.
    /// </summary>
    float Distance;
    public float SpeedMultipler = 4;
    public float Velocity;
    /// <summary>
    /// Set by DashPlayer to start a dash; Blasting follows in Update, and both clear when Velocity
    /// decays to 0.
    /// </summary>
    bool Blast;
    public bool Blasting;
    public float DistanceMax = 120;
    public float DistanceMin = 85;
    public bool CanBlast;
    /// <summary>
    /// True only between a press and the dash it produces, so each press yields at most one dash.
    /// </summary>
    bool Restart;
    public float Speed = 90f;
    public float SpeedStop = 34f;
    public float SwipeRange = 20f;
    public float rotateSpeed = 1;
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 firstPos;
    Vector2 gap;
    /// <summary>
    /// Hold time counted from the press, advanced in FixedUpdate only while DelayClock is on in the
    /// mouse reader, or per moved-touch frame in the touch reader.
    /// </summary>
    public float Timer;
    public float TimerMax = .1f;
    public bool StartTimer;
    public float ChargeAttackTimer;
    public float ChargeAttackMax = 2f;
    public bool canExitStage;
    public bool CanMove = true;
    public float enemyCount;
    public float spawnerCount;
    public GameObject levelExit;
    public int Count;
    public bool CanRight;
    public bool CanLeft;
    public bool Freeze;
    public bool Special;
    /// <summary>
    /// SpeedStop as set in Start, restored whenever a dash runs without SpeedBoost.
    /// </summary>
    float SpeedStopTemp;
    public bool DelayClock;

    public float updateInterval = 0.5f;
    float accum; // FPS accumulated over the interval
    int frames; // Frames drawn over the interval
    float timeleft; // Left time for current interval
    public AudioSource SlashSound;
    public bool PushBack;
    public float PushBackTimer;
    public bool BullRange;
    public string Control = "Lightning";

    public bool RotateNow;
    public GameObject Model;
    public float RotateSpeed = 10f;

    // FOR CAMERA PANNING
    public Vector3 CameraAngles;
    public bool PanRight;
    public bool PanLeft;
    public bool PanUp;
    public bool PanDown;
    public float PanValue = 2.5f;
    public float CameraPanSpeed = 0.5f;
    /// <summary>
    /// Camera position at start; panning stays within ±PanValue around its x.
    /// </summary>
    public Vector3 StartPosition;


	// Use this for initialization
	void Start () {
        
        CameraPanSpeed = 1f;
        MyMainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        StartPosition = MyMainCamera.transform.position;
        CameraAngles = MyMainCamera.transform.position;
        // PanValue 0 disables horizontal panning in Stage_11; other scenes allow 0.5 units each
        // way.
        if (Application.loadedLevelName != "Stage_11")
        {
            PanValue = 0.5f;
        }
        else { PanValue = 0f; }
        timeleft = 1.0f;
        if (Control == string.Empty)
        {
        }
        // Any other Control value leaves the Lightning and Bulleyes flags as they were.
        if (Control == "Lightning")
        {
            Lightning = true;
            Bulleyes = false;

        }
        if (Control == "Bulleyes") 
        {
            Lightning = false;
            Bulleyes = true;

        }
        SpeedStop = 34;
        SwipeRange = 45f;
        timeleft = updateInterval;
        Input.multiTouchEnabled = false;
        // DistanceMax and DistanceMin are the only two distances DashPlayer can pick, so these
        // pairs fix the two dash speeds.
        if (!BullRange)
        {
            DistanceMax = 90;
            DistanceMin = 90;
        }
        if (BullRange)
        {
            DistanceMax = 100;
            DistanceMin = 50;
        }
        TimerMax = .05f;
        // Without Special the long distance becomes 110. Example with BullRange off: the first
        // dash gives 110 / 3.7 ≈ 29.7 or 90 / 3.7 ≈ 24.3; once Update has set SpeedMultipler to 3,
        // later dashes give about 36.7 or 30.
        if (Special == false)
        {
            SpeedMultipler = 3.7f;
            DistanceMax = 110;
        }
            Gravity = -1f;
        // Kept so Update can restore SpeedStop after a SpeedBoost dash changed it to 85.
        SpeedStopTemp = SpeedStop;
        Velocity = Speed;

	}
    void OnCollisionStay(Collision col)
    {
        
        if (col.gameObject.tag == "Ground")
        {
            if (Blasting == false && Blast == false && Velocity == 0)
            {

            }
        }
        
    }
    void FreezePlayer()
    {
    }
    /// <summary>
    /// Advances the hold timer in fixed steps while SwipeReaderPc has DelayClock on; DashPlayer
    /// turns it off.
    /// </summary>
    void FixedUpdate() {
        if (DelayClock)
        {
            Timer += Time.fixedDeltaTime;
        }
    }

	// Update is called once per frame
	void Update () {
        
        if (!SpeedBoost)
        {
            // Only x and y follow CameraAngles; the camera keeps its own z.
            MyMainCamera.transform.position = new Vector3(CameraAngles.x, CameraAngles.y, MyMainCamera.transform.position.z);
        }
        // PanRight is handled first and clears PanLeft, so it wins if both are set. Example:
        // PanValue 0.5 at CameraPanSpeed 1 reaches the edge in about half a second.
        if (PanRight == true)
        {
            PanLeft = false;
            if (CameraAngles.x < StartPosition.x + PanValue)
            {
                CameraAngles += new Vector3(CameraPanSpeed * Time.deltaTime, 0, 0);
            }
            else { }
        }
        else{}
        if (PanLeft == true)
        {
            PanRight = false;
            if (CameraAngles.x > StartPosition.x - PanValue)
            {
                CameraAngles -= new Vector3(CameraPanSpeed * Time.deltaTime, 0, 0);
            }
            else { }
        }
        else{}
        // Spins the model by Velocity degrees each frame, not scaled by time; 90 is excluded, the
        // default Speed that Start copies into Velocity.
        if (Velocity >= 2f && Velocity != 90 && CanMove == true)
        {
            RotateSpeed = Velocity;
            Model.transform.Rotate(0, RotateSpeed, 0);
        }
        else
        {
        }
      
        // After 0.1 s of push-back the body stops and Velocity becomes -5.5, which the decay step
        // below clamps to 0, so a running dash ends in the same frame.
        if (PushBack)
        {
            PushBackTimer += Time.deltaTime;
            if (PushBackTimer > 0.1f)
            {
                rigidbody.velocity = new Vector3(0, 0, 0);
                Velocity = -5.5f;
                PushBack = false;
            }
        }
        else { }
        if (PushBack == false)
        {
            PushBackTimer = 0f;
        }
        else { }
        ReadFPS();
        if (CanMove)
        {
            // Mouse input in Lightning mode is ignored during push-back; Bulleyes input is not.
            if (Lightning && PushBack == false)
            {
                SwipeReaderPc();
            }
            else { }
            if (Bulleyes)
            {
                SwipeReaderPcBulleyes();
            }
            else { }
            // Re-applied every frame of a dash so the body's speed follows the decaying Velocity;
            // Freeze holds this back.
            if (Blast && Freeze == false)
            {
                rigidbody.velocity = new Vector3(currentSwipe.x * Velocity, currentSwipe.y * Velocity, 0);
                Blasting = true;
            }
            else
            {
            }
            if (Blasting == false)
            {
                if (Blast == false)
                {
                    // Outside a dash the vertical speed is forced to Gravity (-1 after Start), a
                    // constant fall rather than an acceleration, while horizontal speed is kept.
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x, Gravity, rigidbody.velocity.z);
                    Velocity = 0;
                }
            }
            if (Blast)
            {
                // These values decide the speed of the next DashPlayer call and how fast the
                // current dash decays.
                if (SpeedBoost)
                {
                    SpeedMultipler = 1.9f;

                    SpeedStop = 85f;
                }
                else
                {
                    SpeedMultipler = 3f;
                    SpeedStop = SpeedStopTemp;
                }
            }
            if (Blasting)
            {
                // Push-back replaces the dash motion with a fixed speed of 40 opposite the swipe
                // and sets SpeedStop to 40 for the decay.
                if (PushBack)
                {
                    currentSwipe = currentSwipe.normalized;
                    rigidbody.velocity = new Vector3(-currentSwipe.x * 40f, -currentSwipe.y * 40f, 0);
                    SpeedStop = 40;
                }
                else
                {
                    // Gravity is added to the velocity set from currentSwipe this frame, lowering
                    // it by 1 unit/s.
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y + Gravity, rigidbody.velocity.z);
                }
            }
            else { }
            if (Blasting)
            {
                // Linear decay. Example: Velocity 30 with SpeedStop 34 drops 51 per second, so the
                // dash lasts about 0.59 s.
                Velocity -= Time.deltaTime * SpeedStop * 1.5f;
                {
                    if (Velocity < 0)
                    {
                        Velocity = 0;
                    }
                    if (Velocity == 0)
                    {
                        Blast = false;
                        Blasting = false;
                    }
                }
            }
            else { }
        }
        else { }
	}
    /// <summary>
    /// Requires a SpawnParticle component on this object; this only enables it.
    /// </summary>
    public void SpawnParticle()
    {
            SpawnParticle spawn = GetComponent<SpawnParticle>();
            spawn.enabled = true;
    }
    public void BlastIt()
    {
        
        
    }
    /// <summary>
    /// Turns toward the swipe, then picks one of two speeds: DistanceMax / SpeedMultipler for a
    /// swipe longer than DistanceMax pixels, otherwise DistanceMin / SpeedMultipler, whatever the
    /// actual length. Clearing CanBlast and Restart requires a new press before another dash, and
    /// clearing DelayClock stops the hold timer.
    /// </summary>
    public void DashPlayer()
    {
        SpawnParticle();
        LookAt();

        if (Distance > DistanceMax)
        {
            Distance = DistanceMax;
            Velocity = Distance / SpeedMultipler;
        }
        else
        {
            Distance = DistanceMin;
            Velocity = Distance / SpeedMultipler;
        }
        Blast = true;
        CanBlast = false;
        Restart = false;
        DelayClock = false;
        SlashSound.audio.Play();
    }
    /// <summary>
    /// Aims along cursor minus cursor2 in x and y: Angle is placed 6 units from the player's
    /// position at press time in that direction, at the player's z, the transform looks at it, and
    /// then 90 degrees are added to its x Euler angle.
    /// </summary>
    public void LookAt()
    {
        gap = cursor.transform.position - cursor2.transform.position;
        gap = gap.normalized;
        Angle.transform.position = new Vector3(firstPos.x + gap.x * 6f, firstPos.y + gap.y * 6f, transform.position.z);
        transform.LookAt(Angle.transform);
        transform.eulerAngles += new Vector3(90f, 0f, 0f);
    }
	/// <summary>
	/// Touch counterpart of SwipeReaderPc: the hold delay counts only on frames where the touch
	/// moves, a drag of exactly SwipeRange already qualifies, and ending or cancelling a touch
	/// hides both charge particles without dashing.
	/// </summary>
	public void SwipeReaderAndroid(){
        if (Input.touches.Length >= 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                ParticleCharging.SetActive(false);
                ParticleCharged.SetActive(false);
            }
            else { }
            if (touch.phase == TouchPhase.Began)
            {
                ChargeAttackTimer = 0f;
                // The depth is the camera's distance from z = 0, so the world point lands on that
                // plane when the camera looks along z.
                mousePos = new Vector3(touch.position.x, touch.position.y, Mathf.Abs(0 - Camera.main.transform.position.z));
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);
                cursor2.transform.position = mousePos;
                firstPos = new Vector2(transform.position.x, transform.position.y);
                if (Freeze != true)
                {
                    Timer = 0f;
                    Restart = true;
                    CanBlast = false;
                }
                else { }

                firstPressPos = new Vector2(touch.position.x, touch.position.y);

            }else { }

            if (touch.phase == TouchPhase.Moved)
            {
                secondPressPos = new Vector2(touch.position.x, touch.position.y);
                Distance = Vector2.Distance(firstPressPos, secondPressPos);
				
                if (Distance >= SwipeRange)
                {
                    CanBlast = true;
                }
                else { }
                if (CanBlast && Restart)
                {
                    Timer += Time.deltaTime;
				
                    
                    // The body is stopped before DashPlayer so the new dash does not mix with
                    // leftover motion.
                    if (Timer > TimerMax)
                    {
                        rigidbody.velocity = new Vector3(0, 0, 0);
                        secondPressPos = new Vector2(touch.position.x, touch.position.y);
                        currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                        currentSwipe.Normalize();
                        DashPlayer();
                    }else{}

                }
                else 
				{ 
				}
            }else { }
        }else { }
	}
    /// <summary>
    /// Bulleyes mode: the drag only arms the dash, which fires on release, with no hold timer and
    /// no camera panning.
    /// </summary>
    public void SwipeReaderPcBulleyes()
    {
            if (Input.GetMouseButtonDown(0))
            {
                Distance = 0f;
                mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Mathf.Abs(0 - Camera.main.transform.position.z));
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);
                cursor2.transform.position = mousePos;
                firstPos = new Vector2(transform.position.x, transform.position.y);
                // While Freeze is on, a press leaves Timer, Restart and CanBlast as they were.
                if (!Freeze)
                {
                    Timer = 0f;
                    Restart = true;
                    CanBlast = false;
                }
                else
                {
                }
                firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            }
            else { }

            if (Input.GetMouseButton(0))
            {
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                Distance = Vector2.Distance(firstPressPos, secondPressPos);
                if (Distance > SwipeRange && Restart)
                {
                    
                    CanBlast = true;
                }
                else { }
            }
            else {}
        if (Input.GetMouseButtonUp(0))
        {
            if (CanBlast && Restart)
            {
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();
                DashPlayer();
            }
            else { }
        }
        else { }
	}
    /// <summary>
    /// Lightning mode: a dash fires once the drag has exceeded SwipeRange and the hold timer
    /// reaches TimerMax, or on release if that comes first.
    /// </summary>
    public void SwipeReaderPc(){
        if (Input.GetMouseButtonDown(0))
        {
            Distance = 0f;
            mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Mathf.Abs(0 - Camera.main.transform.position.z));
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);
            cursor2.transform.position = mousePos;
            firstPos = new Vector2(transform.position.x, transform.position.y);
            if (!Freeze) {
                Timer = 0f;
                Restart = true;
                CanBlast = false;
            }
            else 
			{
			}

            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
        }
        else { }

        if (Input.GetMouseButton(0))
        {
            
            
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Distance = Vector2.Distance(firstPressPos, secondPressPos);
            
            if (Distance > SwipeRange && Restart)

            {
                CanBlast = true;
            }
            else { }
            if (CanBlast && Restart)
            {
                DelayClock = true;
                if (Timer >= TimerMax)
                {

                    secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                    // Pans the camera toward the dash side when the horizontal drag is beyond 30
                    // pixels; smaller drags leave the pan as it was, and release-fired dashes
                    // never change it.
                    if (currentSwipe.x < -30)
                    {
                        PanRight = false;
                        PanLeft = true;
                    }
                    
                    if (currentSwipe.x > 30)
                    {
                        PanLeft = false;
                        PanRight = true;
                    }
                    
                    currentSwipe.Normalize();
                    DashPlayer();
                    // Zeroed after DashPlayer has switched DelayClock off, ready for the next
                    // press.
                    Timer = 0f;
                }
                else{}

            }
            else 
			{
			}
           

        }else {
            
		}
        // A dash fires on release only if the drag passed SwipeRange but the hold delay had not
        // run out; otherwise DashPlayer already cleared Restart.
        if (Input.GetMouseButtonUp(0))
        {
            if (CanBlast && Restart)
            {
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();
                DashPlayer();
            }
            else { }
        }
	}
    /// <summary>
    /// Averages timeScale / deltaTime over updateInterval seconds, once. Example: 15 frames at 30
    /// fps in 0.5 s give 450 / 15 = 30, so TimerMax becomes 0.06; above 50 fps it becomes 0.02.
    /// CountIt = 1 then skips all further measuring.
    /// </summary>
    public void ReadFPS()
    {
        if (CountIt == 0)
        {

            timeleft -= Time.deltaTime;
            accum += Time.timeScale / Time.deltaTime;
            ++frames;

            if (timeleft <= 0.0)
            {
                float fps = accum / frames;
                timeleft = updateInterval;
                accum = 0.0f;
                frames = 0;
                if (fps <= 50f)
                {
                    TimerMax = 0.06f;
                    CountIt = 1;

                }
                else { }
                if (fps > 50f)
                {
                    TimerMax = 0.02f;
                    CountIt = 1;
                }
                else { }
            }else {}

         }
        else { }
    }
}
