/*
 * Holds the game still until the player drags far enough: meanwhile Menus stays hidden, and the
 * player's rigidbody, enemies and spawners are frozen each frame. Swipe tracks the mouse from
 * press to release. Once the drag passes SwipeRange, Swiped is set, and from that frame on Menus
 * is shown and everything is unfrozen every frame. Nothing here sets Swiped back to false.
 */
using UnityEngine;

public class SwipeGuide : MonoBehaviour {

	public GameObject Menus;
	
	public float SwipeRange = 100f;
	
	public 	GameObject Player;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	public Vector2 currentSwipe;
	public bool Swiped;
	
	private float Distance;
	
	public bool CantSwipeOut;
	// Use this for initialization
	void Start () {
	Player = GameObject.FindGameObjectWithTag("Player");
	}

	
	// Update is called once per frame
	void Update () {
		if (Swiped == false)
		{
			Menus.SetActive(false);
			FreezeAll();
			Swipe();
		}
		// This check comes after Swipe, so the frame that sets Swiped already shows Menus and
		// unfreezes.
		if (Swiped == true)
		{

			Menus.SetActive(true);
			UnFreezeAll();		
		}
	
	}
	
	public void Swipe()
	{
	if (Input.GetMouseButtonDown(0)){
			
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		
		}
	if (Input.GetMouseButton(0))
	{
		secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		
		Distance = Vector2.Distance(firstPressPos, secondPressPos);

		// While the button is held, distance is measured from the press point: a press at
		// (100,100) dragged to (180,170) gives about 106.3, which passes the default 100.
		if (Distance > SwipeRange)
					{
						Swiped = true;
					
					GameObject[] enemies;
				enemies = GameObject.FindGameObjectsWithTag("Enemy");
					foreach(GameObject enemy in enemies){
						enemy.SendMessage("UnFreezeEnemy");
						}
					}
	}
		if (Input.GetMouseButtonUp(0))
		{
		secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		
		//create vector from the two points
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		
		//normalize
		currentSwipe.Normalize();
		}  
	
	}
	
	public void FreezeAll()
	{
		Player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
		
		GameObject [] enemies;
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in enemies){
			enemy.SendMessage("FreezeEnemy");
			}

		
		GameObject [] spawners;
		spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject spawner in spawners){
			spawner.SendMessage("FreezeEnemy");
			}
		
	}
	
	public void UnFreezeAll()
	{
		if (Player!= null)
		{
		// Leaves rotation and Z locked, so the player moves only in the X-Y plane.
		Player.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		}
		GameObject [] enemies;
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in enemies){
			enemy.SendMessage("UnFreezeEnemy");
			}
		
		GameObject [] spawners;
		spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject spawner in spawners){
			spawner.SendMessage("UnFreezeEnemy");
			}
		

	}
	
	void OnGUI()
	{
	}
}
