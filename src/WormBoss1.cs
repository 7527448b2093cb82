/*
 * Translates the object each frame by transform.up scaled to 10 units per second. Entering one of
 * the four node triggers picks a random node. The trigger sets RandomSeed and CanSwitch, and the
 * next Update teleports to that node with its fixed z rotation and then clears CanSwitch so the
 * jump happens once.
 */
using UnityEngine;

public class WormBoss1 : MonoBehaviour {
	public GameObject firstNode;
	public GameObject secondNode;
	public GameObject thirdNode;
	public GameObject fourthNode;
	int RandomSeed;
	public bool CanSwitch;


	// Use this for initialization
	void Start () {
		// RandomSeed starts at 0, so the first Update matches no node and only clears this flag.
		CanSwitch = true;
	}
	
	// Update is called once per frame
	void Update () {

		Debug.DrawRay(transform.position, transform.up * 50f,Color.green);

		transform.Translate(Vector3.up * 10 * Time.deltaTime);
		if(CanSwitch)
		{
		if(RandomSeed == 1)
		{
		transform.position = firstNode.transform.position;
		transform.eulerAngles = new Vector3(0,0,0);
		}
		if(RandomSeed == 2)
		{
				transform.position = secondNode.transform.position;
				transform.eulerAngles = new Vector3(0,0,-90);
		}
		if(RandomSeed == 3)
		{
				transform.position = thirdNode.transform.position;
				transform.eulerAngles = new Vector3(0,0,180);
		}
		if(RandomSeed == 4)
		{
				transform.position = fourthNode.transform.position;
				transform.eulerAngles = new Vector3(0,0,90);
		}
		CanSwitch = false;
		}
	}

	void OnTriggerEnter(Collider col)
	{

		if(col.gameObject == firstNode || col.gameObject == secondNode || col.gameObject == thirdNode || col.gameObject == fourthNode)
		{
			// Int Range(1,5) returns 1 to 4, one per node; the nodes set z rotations of 0, -90,
			// 180 and 90 degrees.
			RandomSeed = Random.Range(1,5);
			CanSwitch = true;
			print (RandomSeed);
		}
	}


}
