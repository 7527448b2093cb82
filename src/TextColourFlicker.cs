/*
 * Blinks this GUIText on a half-second cycle: white for the first 0.3 seconds, then grey, or
 * yellow when Yellow is set, until Timer wraps past 0.5.
 */
using UnityEngine;

public class TextColourFlicker : MonoBehaviour {
	public float Timer;
	public float TimerMax;
	public bool Yellow;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime;
		if (Timer > 0.5f) {
			Timer = 0;
		}
		if(Timer > 0.3f){
			if (Yellow == false)
				gameObject.guiText.color = Color.gray;
			if (Yellow == true)
				gameObject.guiText.color = Color.yellow;
		}
		if (Timer < 0.3f) {
			if (Yellow == false)
				gameObject.guiText.color = Color.white;
			if (Yellow == true)
				gameObject.guiText.color = Color.white;
				}
		}
}
