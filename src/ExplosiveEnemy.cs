/*
 * Shrinks an enemy from its starting x scale, reducing its particle start size as it goes, and
 * once the scale reaches zero or below spawns one explosion prefab. Only an object with Parent set
 * shrinks or explodes.
 */
using UnityEngine;

public class ExplosiveEnemy : MonoBehaviour {
	public GameObject PrefabExplosion;
	public GameObject GrowThisObject;
	public bool Parent;
	public float MaxSize;
	public float Timer;
	public float TimerMax;
	public bool StartTimer;
	public float GrowSpeed;
	public float GrowVariable;
	public float CurrentColor;
	// Use this for initialization
	void Start () {
		MaxSize = transform.localScale.x;
		GrowVariable = MaxSize;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector3 (GrowVariable,GrowVariable,GrowVariable);
		if (transform.localScale.x > 0)
						ShrinkAll ();
				else {
						StartTimer = true;
				}
		if (StartTimer == true && Parent == true) {
			ShrinkParticle();
						// Timer is zero only on the first frame after the scale reaches zero, so a
						// single explosion spawns.
						if (Timer == 0)
							SpawnExplosion();
						Timer += Time.deltaTime;
						}

		}
	void SpawnExplosion(){
		Instantiate (PrefabExplosion, transform.position, Quaternion.Euler(transform.transform.eulerAngles.x,transform.transform.eulerAngles.y,transform.transform.eulerAngles.z));
		}
	void ShrinkAll(){
		if (Parent == true) {
			GrowThisObject.particleSystem.startSize -= 0.25f;
			// Example: GrowSpeed 1 shrinks the scale by 2 per second, so a scale of 1 reaches zero
			// in half a second.
			GrowVariable -= GrowSpeed * Time.deltaTime*2;
		}
				
		}
	void ShrinkParticle(){
		GrowThisObject.particleSystem.startSize -= 0.25f;
	}
	void GrowParticle(){
		}
	void GrowMe(){
		GrowVariable += GrowSpeed * Time.deltaTime;

		}
	void FreezeEnemy(){
		
	}
	void UnFreezeEnemy(){
		
	}
}
