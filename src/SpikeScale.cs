/*
 * Pulses the object's uniform scale: it grows at 1.5 × ScaleSize per second while CanScale is set
 * and shrinks at ScaleSize per second otherwise, clamped between 0 and MaxScale. Once it first
 * reaches MaxScale, StartTimer stays on and CanScale toggles every TimerMax seconds.
 */
using UnityEngine;

public class SpikeScale : MonoBehaviour {
    public float MaxScale = .2f;
    public bool CanScale;
    public float ScaleSize;
    public float Timer;
    public float TimerMax = 3f;
    public bool StartTimer;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (CanScale)
        {
            transform.localScale += new Vector3((ScaleSize * 1.5f), (ScaleSize * 1.5f), (ScaleSize * 1.5f)) * Time.deltaTime;
        }
        else { }
        if (!CanScale)
        {
            transform.localScale -= new Vector3(ScaleSize, ScaleSize, ScaleSize) * Time.deltaTime;
        }
        else { }
        // Only x is checked, which is enough because all three axes change together. Example:
        // ScaleSize 0.1 grows 0.15/s, so 0 to 0.2 takes about 1.3 s.
        if (transform.localScale.x > MaxScale)
        {
            transform.localScale = new Vector3(MaxScale, MaxScale, MaxScale);
            StartTimer = true;
        }
        else { }
        if (transform.localScale.x < 0)
        {
            transform.localScale = new Vector3(0 , 0, 0);
            
        }
        else { }
        if (StartTimer)
        {
            Timer += Time.deltaTime;
            if (Timer > TimerMax)
            {
                CanScale = !CanScale;
                Timer = 0;
            }
            else { }
        }
        else { }
	}
}
