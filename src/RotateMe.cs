/*
 * Rotates the object each physics step by RotateSpeed degrees: about y by default, or about z when
 * Z is set. X with Z adds a combined x/z turn. SpecialRotation swings the object about z: Update
 * picks the direction from the current z angle, and FixedUpdate turns it. FreezeEnemy and
 * UnFreezeEnemy pause and resume every rotation.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour {

	public bool Stop;
	public bool SpecialRotation;
	public float RotateSpeed;
	public float RotateSpeedTemp;
	public bool Z = false;
	public bool X;
	public float RotateSpeedX;
	private bool Freeze;
	public float MinAngle = 50f;
	public float MaxAngle = 320f;
	public bool GoRight = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if(SpecialRotation && !Stop){

			if(transform.eulerAngles.z < MaxAngle){
				if(transform.eulerAngles.z >  MinAngle ){
					GoRight = false;
				}
			}
			
			// Both checks can match; the second wins. With MinAngle 50 and MaxAngle 320: z of 100
			// sets GoRight true, 250 sets it false, and 30 leaves it unchanged.
			if(transform.eulerAngles.z > MinAngle){
				if(transform.eulerAngles.z < 200){
					GoRight = true;
				}
			}
			
		}
	}

	
	void FixedUpdate(){
		
		
		if(!Freeze){
			
			if(!Z && !SpecialRotation){
				transform.Rotate(0,RotateSpeed,0);
			}
			if(Z) {
				transform.Rotate(0,0,RotateSpeed);
			}
			
			if(X && Z){
				transform.Rotate(RotateSpeedX,0,RotateSpeed);
			}
			
			if(SpecialRotation && !Stop){
				
				// GoRight turns toward negative z, and otherwise toward positive z.
				if(GoRight){
					transform.Rotate(0,0,-RotateSpeed);
				}
				
				if(!GoRight){
					transform.Rotate(0,0,RotateSpeed);
				}
			}
			
		}
		

	}
	
	public void FreezeEnemy(){
		
		Freeze = true;
	}
	
	public void UnFreezeEnemy(){
		Freeze = false;
	}
	
}
