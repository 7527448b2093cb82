/*
 * The crystal that spawns enemies, on objects tagged Spawner. While StartTimer runs and it is not
 * frozen, it spawns Enemy at its own position every TimerMax seconds. A blasting player's hit costs
 * one spawnerHealth and one CrystalHealth, and at zero the crystal is destroyed. The final boss
 * sends StartTimerFunction when it falls asleep and GoFowardAlways while it sleeps, which brings
 * the crystal toward the player's plane at z 0.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

	public GameObject Enemy;
	public int spawnerHealth = 3;
	public float CrystalHealth;
	public float RealCrystalHealth = 3f;
	public float Timer;
	public float TimerMax = 3f;
	public bool StartTimer;
	public bool Freeze;
	public float Speed = 5f;

	// Use this for initialization
	void Start () {
		CrystalHealth = RealCrystalHealth;
	}
	
	// Update is called once per frame
	void Update () {
		if(StartTimer && !Freeze){
			Timer += Time.deltaTime;
			if(Timer > TimerMax){
				Instantiate(Enemy, transform.position, Quaternion.identity);
				Timer = 0;
			}
		}
	}

	void OnCollisionEnter(Collision col){
		if(col.transform.tag == "Player"){
			SwipeClassPc p = col.gameObject.GetComponent<SwipeClassPc>();
			if(p.Blasting){
				spawnerHealth -= 1;
				CrystalHealth -= 1;
				if(spawnerHealth <= 0 || CrystalHealth <= 0){
					Destroy(gameObject);
				}
			}
		}
	}

	void StartTimerFunction(){
		StartTimer = true;
	}

	void GoFowardAlways(){
		float z = transform.position.z;
		float step = Speed * Time.deltaTime;
		if(Mathf.Abs(z) <= step){
			z = 0;
		}else if(z > 0){
			z -= step;
		}else{
			z += step;
		}
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
	}

	public void FreezeEnemy(){
		Freeze = true;
	}

	public void UnFreezeEnemy(){
		Freeze = false;
	}
}
