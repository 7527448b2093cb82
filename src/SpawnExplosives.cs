/*
 * Spawns ExplosionPrefab at randomly drawn intervals, either around the Player-tagged object's
 * current position or, with IsRandom set, at a random point in the XMIN–XMAX, YMIN–YMAX rectangle.
 * Each spawn is offset by up to Range on x and y and takes the spawner's rotation. In random or
 * BackUp mode every spawn lowers the interval bounds SpawnMin and Spawnmax by SpawnDeductor until
 * they reach their End floors, so spawns come faster over time.
 */
using UnityEngine;

public class SpawnExplosives : MonoBehaviour {
    public bool IsRandom;
    public GameObject ExplosionPrefab;
    public GameObject Target;
    public float Timer;
    public float TimerMax;
    public float Range;
    public Vector3 TargetPosition;
    public float SpawnMin = 2.5f;
    public float Spawnmax = 4f;
    public float SpawnMinEnd = 0.1f;
    public float SpawnMaxEnd = 0.55f;
    public float XMIN;
    public float XMAX;
    public float YMIN;
    public float YMAX;
    public bool ReachedMinMax;
    public bool ReachedMaxMax;
    public bool BackUp;

    public float SpawnDeductor;

    // Use this for initialization
    void Start () {
        if (!IsRandom)
        {
            Target = GameObject.FindGameObjectWithTag("Player");
        }
        else { }
	}
    void OnGUI()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Floors are applied at the start of the next frame, and the ReachedMinMax and
        // ReachedMaxMax flags then stop any further deduction.
        if (SpawnMin < SpawnMinEnd)
        {
            ReachedMinMax = true;
            SpawnMin = SpawnMinEnd;
          } else{}
        if (Spawnmax < SpawnMaxEnd)
        {
            ReachedMaxMax = true;
            Spawnmax = SpawnMaxEnd;
        }else{}
        // Both halves reduce to !IsRandom, so the target is tracked whenever random mode is off.
        if (!IsRandom && !BackUp || BackUp && !IsRandom)
        {
            if (Target != null)
            {
                TargetPosition = Target.transform.position;
            }
            else {}
        }
        else { }
        if (IsRandom)
        {
            TargetPosition = new Vector3(Random.Range(XMIN, XMAX), Random.Range(YMIN, YMAX), 0);

        }
        else { }
        Timer += Time.deltaTime;
        
        // Timer is zeroed here, so the second spawn check below cannot also fire in the same frame
        // while TimerMax is not negative.
        if (Timer > TimerMax && !IsRandom || Timer > TimerMax && BackUp)
        {
            Instantiate(ExplosionPrefab, new Vector3(TargetPosition.x + Random.Range(-Range, Range), TargetPosition.y + Random.Range(-Range, Range), TargetPosition.z), Quaternion.Euler(transform.transform.eulerAngles.x, transform.transform.eulerAngles.y, transform.transform.eulerAngles.z));
            Timer = 0;
            
        }
        else { }
        if (Timer > TimerMax && IsRandom)
        {
            Instantiate(ExplosionPrefab, new Vector3(TargetPosition.x + Random.Range(-Range, Range), TargetPosition.y + Random.Range(-Range, Range), TargetPosition.z), Quaternion.Euler(transform.transform.eulerAngles.x, transform.transform.eulerAngles.y, transform.transform.eulerAngles.z));
            Timer = 0;
        }
        else { }
        // Timer is exactly 0 only right after a spawn, since it was just increased by deltaTime.
        // Example with SpawnDeductor 0.5: SpawnMin goes 2.5, 2.0, 1.5, 1.0, 0.5, 0.0, and the
        // interval drawn in that frame still uses 0.0 before the 0.1 floor applies next frame.
        if (Timer == 0)
        {
            if (IsRandom || BackUp)
            {
                if (!ReachedMinMax)
                {
                    SpawnMin -= SpawnDeductor;

                }
                else { }
                if (!ReachedMaxMax)
                {
                    Spawnmax -= SpawnDeductor;

                }
                else { }
            }
            else { }
            TimerMax = Random.Range(SpawnMin, Spawnmax);
           
        }
        else { }
	}
}
