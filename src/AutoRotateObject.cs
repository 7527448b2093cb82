/*
 * Spins a menu model about its vertical axis while looping its idle1 animation. Clicking the model
 * stops or restarts the spin.
 */
using UnityEngine;

public class AutoRotateObject : MonoBehaviour {
	public int dir = 1;
	private float speed = 50f;
	private bool rotating;

	void Start(){

		// Set up animations
		animation.GetClip("idle1").wrapMode = WrapMode.Loop;
		animation.Play("idle1");

		speed += Random.Range(-10f, 10f);

		rotating = true;
	}

	void Update () {
		if (rotating){
			// The model turns speed degrees per second, and dir sets the direction.
			transform.Rotate(Vector3.up * speed * Time.deltaTime * dir);
		}
	}
	
	void OnMouseDown(){
		rotating = !rotating;
		
		// Each restart reverses direction: with dir at 1, one click stops the spin and the next
		// resumes it with dir -1.
		if (rotating)
			dir = dir < 0 ? 1 : -1;
	}

}
