/*
 * Makes the boss alternate between waiting and blowing: a wait timer fills at timerRate per second
 * to maxWaitTime, then the boss squashes to half height and pushes the player rigidbody along
 * negative x with a random strength each frame until the blow timer passes maxBlowTimer.
 */
using UnityEngine;

public class FrogBoss : MonoBehaviour {

	public float maxWaitTime=100f;
	public float timerRate=10f;
	public float maxBlowTimer = 100f;
	private float waitBeforeBreathTimer=0;
	private bool isBlowing = false;
	private float blowTimer = 0;
	public float blowStrength=10f;
	public float minStrength =5f;
	public float maxStrength =10f;
	public GameObject player;
	private float height;

	void Start () {
		name = "FrogBoss";
		height = transform.localScale.y;
		player = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (waitBeforeBreathTimer < maxWaitTime) {
			// Example: the defaults 100 and 10 give about ten seconds of waiting and ten of
			// blowing.
			waitBeforeBreathTimer+=(timerRate*Time.deltaTime);
		} else if (waitBeforeBreathTimer > maxWaitTime) {
			waitBeforeBreathTimer = 0;
			isBlowing = true;
			blowStrength =Random.Range(minStrength, maxStrength);
		}
	
		if (isBlowing) { 
			transform.localScale = new Vector3(transform.localScale.x,height/2,transform.localScale.z);
			player.rigidbody.AddForce(-1*blowStrength,0,0);
			if(blowTimer < maxBlowTimer){
				blowTimer+=(timerRate*Time.deltaTime);
			} else if (blowTimer > maxBlowTimer){
				blowTimer = 0;
				isBlowing = false;
				waitBeforeBreathTimer=0;
				transform.localScale = new Vector3(transform.localScale.x,height,transform.localScale.z);
			}
		} else if (!isBlowing){
			blowStrength=0;
		}
	}
}
