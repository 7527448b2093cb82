/*
 * Keeps ArcherCollision.CanKill false for the enemy's first half second, then glides it sideways
 * at a random speed whenever the player is within 15 units, flipping sides at random intervals.
 * Each physics step it casts four one-unit rays along its local up, down, right and left axes.
 * When a ray hits scenery, the enemy is pushed the opposite way and rebounds pause until
 * BounceTimer re-arms them or a new glide roll does. The fields hit, Timer, TimerMax, Velocity and
 * RotateRight are shared between rebounding and gliding, so a rebound flips the glide side. Start
 * must run first to find the Player-tagged target and clear CanKill.
 */
using UnityEngine;

public class SnitchMovement : MonoBehaviour {

    public GameObject Target;
    public GameObject MoveSound;
    public float TimerMax = .3f;
    public float Distance;
    public float MoveDistance;
    public float SpawnTimer = .5f;
    public Vector2 Speed;
    public float SpeedMedian;
    public float Velocity;
    public float Timer;
    public float RandomSeed;
    /// <summary>
    /// Normalized direction written by GetDir (toward Target) and GetColDir (toward the last hit
    /// object).
    /// </summary>
    Vector3 Dir;
    public float AttackRange;
    public bool CanMove;
    public bool Dash;
    public bool IsFacing;
    public bool StartTimer;
    public bool Dashing;
    public bool RotateRight;
    public bool CanFollow;
    /// <summary>
    /// Filled by whichever Physics.Raycast ran last in FixedUpdate; GetColDir reads it, so it must
    /// be called right after the cast that produced the hit.
    /// </summary>
    RaycastHit hit;
    public bool CanBounce;
    public float BounceTimer;

    // Use this for initialization
    void Start()
    {
        BounceTimer = 0.5f;
        CanBounce = true;
        CanFollow = true;
        // Random.Range with int arguments excludes the upper bound, so this yields 1 or 2 and
        // picks the starting glide side with even odds.
        int Rotate = Random.Range(1, 3);
        if (Rotate == 1)
        {
            RotateRight = true;
        }
        else
        {
            RotateRight = false;
        }
        SpeedMedian = 30;
        TimerMax = .3f;
        SpawnTimer = .5f;
        // Requires an ArcherCollision component on this object; CanKill stays false until
        // SpawnTimer runs out in FixedUpdate.
        FreezeEnemy();
        Target = GameObject.FindGameObjectWithTag("Player");
    }
    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate returns the fixed step; after the first 0.5 s,
        // rebounds are re-armed at most once per second from here.
        BounceTimer -= Time.deltaTime;
        if (BounceTimer <= 0)
        {
            CanBounce = true;
            BounceTimer = 1f;
        }
        Vector3 forward = transform.TransformDirection(Vector3.up) * 1.5f;
        Debug.DrawRay(transform.position, forward, Color.green);
        if (CanBounce)
        {
            // All four casts run even if an earlier one in this step already rebounded: every
            // further hit flips RotateRight again and overwrites the velocity, so the last hitting
            // ray decides the push, though GlideThroughPlayer later in the step may overwrite it
            // again.
            if (Physics.Raycast(transform.position, -transform.up, out hit, 1))
            {
                // Hits on the player or on objects named Body_Trigger or Head are ignored, so only
                // other colliders cause a rebound.
                if (hit.collider.tag != "Player" && hit.collider.name != "Body_Trigger" && hit.collider.name != "Head")
                {
                    GetColDir();
                    rigidbody.velocity = transform.up * Velocity;
                }
            }
            else
            {
                CanFollow = true;
            }
            if (Physics.Raycast(transform.position, transform.up, out hit, 1))
            {
                if (hit.collider.tag != "Player" && hit.collider.name != "Body_Trigger" && hit.collider.name != "Head")
                {
                    GetColDir();
                    rigidbody.velocity = -transform.up * Velocity;
                }
            }
            else
            {
                CanFollow = true;
            }
            if (Physics.Raycast(transform.position, transform.right, out hit, 1))
            {
                if (hit.collider.tag != "Player" && hit.collider.name != "Body_Trigger" && hit.collider.name != "Head")
                {
                    GetColDir();
                    rigidbody.velocity = -transform.right * Velocity;
                }
            }
            else
            {
                CanFollow = true;
            }
            if (Physics.Raycast(transform.position, -transform.right, out hit, 1))
            {
                if (hit.collider.tag != "Player" && hit.collider.name != "Body_Trigger" && hit.collider.name != "Head")
                {
                    GetColDir();
                    rigidbody.velocity = transform.right * Velocity;
                }
            }
            else
            {
                CanFollow = true;
            }
        }
        // Once SpawnTimer reaches zero, UnFreezeEnemy runs on every later step, keeping CanKill
        // true.
        if (SpawnTimer > 0)
        {
            SpawnTimer -= Time.deltaTime;
        }
        else
        {
            UnFreezeEnemy();
        }
        if (Target != null && CanFollow)
        {
            GlideThroughPlayer();
        }
        
    }
    /// <summary>
    /// Acts only within 15 units of Target; beyond that the velocity is left unchanged. Timer
    /// starts at 0, so the first call rolls a speed and duration at once; afterwards the roll
    /// repeats each time Timer exceeds TimerMax and is reset to exactly 0.
    /// </summary>
    void GlideThroughPlayer()
    {
        Distance = Vector3.Distance(Target.transform.position, transform.position);
        if (Distance < 15)
        {
            if (Timer > TimerMax)
            {
                Timer = 0;
            }
            else { }
            if (Timer == 0)
            {
                // Int overload, so a whole speed from 10 to 19. Example: rolling 14 with TimerMax
                // 2.5 glides at 14 units/s to one side for about 2.5 s, then the side flips and
                // new values are drawn.
                Velocity = Random.Range(10, 20);
                TimerMax = Random.Range(1f, 5f);
                CanBounce = true;
                RotateRight = !RotateRight;
            }
            else { }
            Timer += Time.deltaTime;
            if (RotateRight)
            {
                rigidbody.velocity = -transform.right * Velocity;
            }
            if (!RotateRight)
            {
                rigidbody.velocity = transform.right * Velocity;
            }
            
        }
        else { }
    }

    /// <summary>
    /// Requires Target to be set; if both positions coincide, normalized gives a zero vector.
    /// </summary>
    public void GetDir()
    {
        Dir = (Target.transform.position - transform.position);
        Dir = Dir.normalized;
    }
    /// <summary>
    /// Clears CanBounce so the remaining rebounds wait for BounceTimer or a glide roll, and flips
    /// the glide side.
    /// </summary>
    public void GetColDir()
    {
        CanBounce = false;
        RotateRight = !RotateRight;
        Dir = (hit.transform.position - transform.position);
        Dir = Dir.normalized;
    }
    /// <summary>
    /// Rerolls RandomSeed to 1, 2 or 3 each time Timer passes TimerMax, then draws a new TimerMax
    /// of 0.25 to 0.6 s. Within 20 units of Target it moves at SpeedMedian (30 after Start) down,
    /// left or right by seed; while RandomSeed is still 0 no branch applies and velocity is kept.
    /// Beyond 20 units it stops.
    /// </summary>
    void AvoidPlayer()
    {
        Timer += Time.deltaTime;
        if (Timer > TimerMax)
        {
            RandomSeed = Random.Range(1, 4);
            Timer = 0;
            
        }
        else { }
        if (Timer == 0)
        {
            TimerMax = Random.Range(.25f, .6f);
            
        }
        Distance = Vector3.Distance(Target.transform.position, transform.position);
        if (Distance < 20)
        {
            Velocity = SpeedMedian;
            if (RandomSeed == 1)
            {
                rigidbody.velocity = -transform.up * Velocity;
                
            }
            else { }
            if (RandomSeed == 2)
            {
                rigidbody.velocity = -transform.right * Velocity;
                
            }
            else { }
            if (RandomSeed == 3)
            {
                rigidbody.velocity = transform.right * Velocity;
                
            }
            else { }
           
        }
        else
        {
            rigidbody.velocity = new Vector3(0, 0, 0);
        }
    }
    /// <summary>
    /// Every TimerMax seconds (0.2 to 0.6, redrawn at each reset) it picks a new Speed with each
    /// axis within ±SpeedMedian, e.g. ±30 after Start, and applies it on every call with z fixed at
    /// 0. Before the first reroll Speed is still zero, so the object stands still.
    /// </summary>
    void RandomMovement()
    {
        if (Timer > TimerMax)
        {
            rigidbody.velocity = new Vector3(0, 0, 0);
            Speed = new Vector2(Random.Range(-SpeedMedian, SpeedMedian), Random.Range(-SpeedMedian, SpeedMedian));
            Timer = 0;
           
        }
        else { }
        if (Timer == 0)
        {
            TimerMax = Random.Range(.2f, .6f);
            
        }
        Timer += Time.deltaTime;
        transform.rigidbody.velocity = new Vector3(Speed.x, Speed.y, 0);
    }
    void FreezeEnemy()
    {
        ArcherCollision Coll = GetComponent<ArcherCollision>();
        Coll.CanKill = false;
    }
    /// <summary>
    /// Called each step after the spawn delay; needs the same ArcherCollision component as
    /// FreezeEnemy.
    /// </summary>
    void UnFreezeEnemy()
    {
        ArcherCollision Coll = GetComponent<ArcherCollision>();
        Coll.CanKill = true;
    }
}
