/*
 * Runs an intro slideshow. A black overlay fades out, then the MoveThis strip slides left by
 * MoveDistance each time Timer passes TimerMax or the user swipes. Once Timer sits at its 4.6 cap,
 * the overlay fades back in and the next scene in build order loads. Swipe only records a
 * direction in MoveLeft or MoveRight; Update turns that into a FinalDistance target and steps
 * toward it each frame. HaveNotSwipe gates swipes, so a new swipe is read only after the previous
 * slide has settled, and measured from where the last one was read or the finger last pressed.
 */
using UnityEngine;



public class SwipePicture : MonoBehaviour {
	public GameObject BlackFade;
	private Vector2 firstPressPos; 
	private Vector2 secondPressPos; 
	public Vector2 currentSwipe;
	public float SwipeRange = 100f;
	public bool Swiped;
	private float Distance;
	public GameObject MoveThis;
	
	public bool MoveLeft;
	public bool MoveRight;
	public float MoveDistance;
	public float FinalDistance;
	public float MoveSpeed;
	public bool CanMove;
	public bool HaveNotSwipe;
	public bool WasLeft;
	public bool WasRight;
	public float MinXRange;
	public float Timer;
	public float TimerMax;
	public float TimeLapse = 1;

	public bool IsSwipable;

	public float AlphaValue;
	public bool Started;

	public int Count;

	


	// Use this for initialization
	void Start () {
		TimeLapse = 1f;
		TimerMax = 4f;
		HaveNotSwipe = true;
		// The starting x is the rightmost allowed position; the clamp in Update snaps the strip
		// back here if it goes further right.
		MinXRange = MoveThis.transform.position.x;
		AlphaValue = 1f;
	
	}



	// Update is called once per frame
	void Update () {
	
		// Opening fade: AlphaValue drops from 1 at one unit per second, so the overlay is clear
		// after about one second.
		if(Started == false)
		{
			AlphaValue -= Time.deltaTime * 1f;
			if(AlphaValue < 0f)
			{
				Started = true;
			}
		}
		
		// Only the alpha channel changes; the material's own RGB is kept.
		BlackFade.renderer.material.color = new Color(BlackFade.renderer.material.color.r, BlackFade.renderer.material.color.g, BlackFade.renderer.material.color.b, AlphaValue);

		// Timer stops at 4.6. TimerMax starts at 4 and rises by 0.5 per auto-advance (4, then 4.5,
		// then 5), so the first two advances fire normally. Once TimerMax is 5, Timer can never
		// pass it, so the else branch fades the overlay in and loads the next scene when alpha
		// reaches 1.5.
		if(Timer < 4.6f)
		{
		Timer += Time.deltaTime * TimeLapse;
		}
		else{
			Timer = 4.6f;
			AlphaValue += Time.deltaTime;
			if(AlphaValue >= 1.5f)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
		


		if(Timer > TimerMax)
		{
			MoveLeft = true;
			TimerMax += 0.5f;
			Timer = 0;
		}





		// Going right of the start position resets all motion state and pins the strip at
		// MinXRange, with y and z forced to 0.
		if(MoveThis.transform.position.x > MinXRange)
		{
			HaveNotSwipe = true;
			MoveLeft = false;
			CanMove = false;
			WasRight = false;
			WasLeft = false;
			MoveThis.transform.position = new Vector3(MinXRange,0,0);
		}


		// Input is read while IsSwipable is set, so a press during a slide is recorded; a swipe
		// counts only once no slide is in progress.
		if(IsSwipable == true)
		{
			Swipe();
		}

		// A requested move becomes a target one MoveDistance from the current x. The request flag
		// is cleared so it is used once, and Timer restarts so the auto-advance waits a full
		// period again.
		if(MoveRight)
		{
			Timer = 0;
			FinalDistance = MoveThis.transform.position.x + MoveDistance;
			CanMove = true;
			WasRight = true;
			MoveRight = false;
		}

		if(MoveLeft)
		{
			Timer = 0;
			FinalDistance = MoveThis.transform.position.x - MoveDistance;
			CanMove = true;
			WasLeft = true;
			MoveLeft = false;
		}


		// Steps toward the target at MoveSpeed units per second and snaps to FinalDistance once it
		// reaches or passes it, which also re-enables swipe input.
		if(CanMove)
		{
			if(WasLeft)
			{
			if(MoveThis.transform.position.x > FinalDistance)
			{
				MoveThis.transform.position -= new Vector3(MoveSpeed * Time.deltaTime,0,0);
			}
			if(MoveThis.transform.position.x <= FinalDistance)
			{
				 HaveNotSwipe = true;
				MoveThis.transform.position = new Vector3(FinalDistance,0,0);
				WasLeft = false;
			}
			}
			if(WasRight)
			{
				if(MoveThis.transform.position.x < FinalDistance)
				{
					MoveThis.transform.position += new Vector3(MoveSpeed * Time.deltaTime,0,0);
				}
				if(MoveThis.transform.position.x >= FinalDistance)
				{
					HaveNotSwipe = true;
					MoveThis.transform.position = new Vector3(FinalDistance,0,0);
					WasRight = false;
				}
			
			
			}


		}


	}

	/// <summary>
	/// Raises TimeLapse from 1 to 6 so Timer fills six times faster, bringing the next auto-advance
	/// or the final fade sooner.
	/// </summary>
	public void NextPage()
	{
		TimeLapse = 6f;
	}

	/// <summary>
	/// Compares the press position with the current pointer while held. For example, with
	/// SwipeRange 100, a drag of (-120, 30) is about 123.7 long and its x is -120, so MoveLeft is
	/// set. A drag of (-80, 90) is longer than 100, but neither x test passes, so nothing moves.
	/// </summary>
	public void Swipe()
	{
		if(Input.GetMouseButtonDown(0)){
			
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		}

		if(Input.GetMouseButton(0)){

			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			Distance = Vector2.Distance(firstPressPos, secondPressPos);
			if(Distance > SwipeRange && HaveNotSwipe){
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				if (currentSwipe.x <= -SwipeRange )
				{
					print ("SwipedLeft");
					MoveLeft = true;
					HaveNotSwipe = false;
					firstPressPos = secondPressPos;
				}
				
				if (currentSwipe.x >= SwipeRange  )
				{
					print ("SwipedRight");
					MoveRight = true;
					HaveNotSwipe = false;
					firstPressPos = secondPressPos;
				}
			}
		}
		
		
		
		
		
		if(Input.GetMouseButtonUp(0)){
			
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			currentSwipe.Normalize();
		}


	}
}
