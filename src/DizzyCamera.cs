using UnityEngine;

public class PerlinNoiseShake : MonoBehaviour {

	public bool isDizzy;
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
