using UnityEngine;

public class DizzyCamera : MonoBehaviour {

	public bool isDizzy;
	public bool AlwaysOn;
	public float CoolDownTimer;
	public float CoolDownValue = 2f;
	public float heightScale = 1;
	public float xScale = 1;
	public float YScale = 1;
	public float widthScale =1;
	
	public GameObject MainCamera;
	public Vector3 MainCameraStart;
	// Use this for initialization
	void Start () {
	
	MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	MainCameraStart = new Vector3( MainCamera.transform.position.x,MainCamera.transform.position.y,MainCamera.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// AlwaysOn keeps the shake going; otherwise it ends when the cool down runs out.
		if (AlwaysOn)
		{
			isDizzy = true;
		}
		else if (isDizzy)
		{
			CoolDownTimer -= Time.deltaTime;
			if (CoolDownTimer <= 0)
			{
				isDizzy = false;
			}
		}
		if (isDizzy)
		{
 		float y = MainCameraStart.y + (heightScale * Mathf.PerlinNoise(Time.time * xScale, 0.0f));
        float x = MainCameraStart.x + (widthScale * Mathf.PerlinNoise(Time.time * YScale, -1.0f));
        Vector3 pos = transform.position;
        pos.y = y;
        pos.x = x;
        transform.position = pos;
		
		}
		
		else
		{
			MainCamera.transform.position= MainCameraStart;
			
		}
	}
}
