/*
 * Runs the level-start countdown. While Timer is 1 or more, the player, enemies and spawners are
 * frozen. Below 1 they are unfrozen, the menus show, and the object destroys itself unless
 * Tutorial is set. A swipe longer than SwipeRange skips the countdown. PauseMe and UnPauseMe
 * switch IsUsable, which can hold everything frozen and hide this object's GUI children.
 */
using UnityEngine;

public class ScreenStartFade : MonoBehaviour 
{
	public bool ExplainationMode;
	public bool Tutorial;
	public GameObject Player;
	public GameObject Menus;
	public float Timer;
	public GUIText TextCountDown;

	public GameObject Guide;
	public bool GuideLevel;
	
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	public Vector2 currentSwipe;
	private float Distance;
	public float SwipeRange = 30;

	public bool IsUsable = true;

	void Start () 
	{
		// Resets the time scale in case the previous scene left it changed.
		Time.timeScale = 1;
		Menus.SetActive(false);

		Player = GameObject.FindGameObjectWithTag("Player");
		Destroy( GameObject.Find("TipsOverlay") );
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(IsUsable)
		{
			// Forced back to 1 every frame while usable.
			Time.timeScale = 1;

			
			// In ExplainationMode the timer and swipe-skip both stop, so the freeze holds.
			if(ExplainationMode == false)
			{
				Swipe();
				Timer -= Time.deltaTime;
			}
			
			
			// The clamp keeps the timer at 0 so the countdown shows "0", not a negative value.
			if(Timer < 0)
			{
				Timer = 0;
			}

			if(Timer < 1)
			{
				if(Guide != null)
				{
					Guide.SetActive(true);				
				}

				UnFreezeAll();

				if(GuideLevel == false)
				{
					Menus.SetActive(true);
				}

				// Destroy takes effect at the end of the frame, so the countdown text below still
				// updates once.
				if(Tutorial == false)
				{

					Destroy(this.gameObject);
				}
			}
		
			else
			{
				// The freeze is sent again each frame, which catches enemies that spawn during the
				// countdown.
				FreezeAll();
			}

			if(Timer < 3)
			{
				// F0 rounds, so a Timer of 2.6 shows "3" and 0.4 shows "0".
				TextCountDown.text = Timer.ToString("F0");
			}
		}

		// While paused, the freeze holds every frame and this object's GUI children stay hidden.
		if(IsUsable == false)
		{
			FreezeAll();
			foreach(Transform child in transform)
			{
				if(child.guiText != null)
				{
					child.guiText.enabled = false;
				}
				
				if(child.guiTexture != null)
				{
					child.guiTexture.enabled = false;
				}
			}
		}


		// The GUI children are shown again each frame while usable.
		if(IsUsable == true)
		{
			foreach(Transform child in transform)
			{
				if(child.guiText != null)
				{
					child.guiText.enabled = true;
				}
				
				if(child.guiTexture != null)
				{
					child.guiTexture.enabled = true;
				}
			}
		}
	}


	public void FreezeAll()
	{
		GameObject[] Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject Enemy in Enemies)
		{
			Enemy.SendMessage("FreezeEnemy");
		}

		SwipeClassPc Plr = Player.GetComponent<SwipeClassPc>();
		Plr.CanMove = false;

		GameObject[] Spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject Spawner in Spawners)
		{
			Spawner.SendMessage("FreezeEnemy");
		}
	}

	
	public void UnFreezeAll()
	{
		GameObject[] Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject Enemy in Enemies)
		{
			Enemy.SendMessage("UnFreezeEnemy");
		}
		
		SwipeClassPc Plr = Player.GetComponent<SwipeClassPc>();
		Plr.CanMove = true;

		GameObject[] Spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject Spawner in Spawners)
		{
			Spawner.SendMessage("UnFreezeEnemy");
		}
	}

	/// <summary>
	/// Mouse button 0 also reports single touches on mobile, so this serves as the swipe reader.
	/// </summary>
	public void Swipe()
	{
		//WHEN THE SCREEN IS PRESSED, REGISTER FIRST POSITION
		if(Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		//WHEN THE SCREEN IS HELD DOWN, AND SWIPE RANGE IS PASSED
		if(Input.GetMouseButton(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			// The distance is from the press point, so a 30 by 40 pixel drag gives 50, which is
			// over the default range of 30.
			Distance = Vector2.Distance(firstPressPos, secondPressPos);
			// On guide levels a swipe cannot skip the countdown.
			if(Distance > SwipeRange && GuideLevel == false)
			{
				Timer = 0;
				
			}
		}
		//WHEN TOUCH IS LIFTED FROM SCREEN
		if(Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			// A drag of (30, 40) becomes the direction (0.6, 0.8).
			currentSwipe.Normalize();
		}
	}

	public void UnPauseMe()
	{
		IsUsable = true;
	}
	
	public void PauseMe()
	{
		IsUsable = false;
	}
}
