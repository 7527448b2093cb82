using UnityEngine;
using System.Collections.Generic;

public class FPSDELETER : MonoBehaviour {

	public float updateInterval = 0.5f;
	
	public int CountIt;
	
	private float accum; // FPS accumulated over the interval
	private int frames; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	public float Timer;
	
	public List<GameObject> DeleteThese;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Timer += Time.deltaTime;
		if(Timer > 3)
		ReadFPS();
	}
	public void ReadFPS(){
		if (CountIt == 0) {
						timeleft -= Time.deltaTime;

						accum += Time.timeScale / Time.deltaTime;

						++frames;

						// Interval ended - start new interval
						if (timeleft <= 0.0) {
								float fps = accum / frames;
								timeleft = updateInterval;
								accum = 0;
								frames = 0;
								if(fps <= 15)
									{
										for(int i = 0; DeleteThese.Count > i; i++){
									
											Destroy(DeleteThese[i].gameObject);
											}
										CountIt = 1;
									}

						}
				}
	}
}
