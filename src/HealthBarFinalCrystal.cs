/*
 * Draws an OnGUI health bar for the EnemySpawner on the same object. Start captures
 * RealCrystalHealth as the maximum and the screen width as the full bar length. Each frame, Update
 * reads CrystalHealth and works out the filled and lost lengths. OnGUI draws the background and
 * fill when ShowHealthBar is set, and a text label when ShowOtherStats is set.
 */
using UnityEngine;

public class HealthBarFinalCrystal : MonoBehaviour {

	public Texture2D HealthBarImage; //pic for health bar
	public Texture2D HealthBarBackground;
	public bool ShowHealthBar; //showhealth bar
		
	public float ScreenY;
	public float ScreenX = 4f;
	
	public float BarLengthEditor = 2;
	public float HeightEditor = 40;
		
	public bool ShowOtherStats = false;
	
	//enemy health
	public float Health;
	public float HealthMax; 
	

	public float BarLengthMax;
	private float BarLost;
	private float BarLengthNow;
	
	// Use this for initialization
	void Start () {

		BarLengthMax = Screen.width;
		EnemySpawner e = gameObject.GetComponent<EnemySpawner>();
		HealthMax = e.RealCrystalHealth;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		EnemySpawner e = gameObject.GetComponent<EnemySpawner>();
		Health = e.CrystalHealth;


		// The fill is proportional to health. For example, a screen width of 800 with health 30 of
		// 60 gives BarLengthNow 400 and BarLost 400. With BarLengthEditor 2, that draws a 200 px
		// fill over a 400 px background.
		BarLengthNow = (e.CrystalHealth / HealthMax * BarLengthMax);

		BarLost = BarLengthMax  -BarLengthNow;

		if(BarLengthMax < 0){
			BarLengthMax = 0;
		}
		if(HealthMax < 0){
			HealthMax = 0;
		}

		if(Health > HealthMax){
			Health = HealthMax;
		}

		if(Health < 1){
			Health = 0;
		}

		
	}

	void OnGUI(){
		
		if(ShowHealthBar){
			ShowHealth();
		}
		if(ShowOtherStats){
			ShowStatus();
		}
		
	}
	
	void ShowStatus(){
		
		GUI.Label(new Rect(Screen.width/2 - 300,Screen.height/2 -120,300,25), " Health : " + (int) Health + "/" + (int) HealthMax);
		
		
	}
	
	void ShowHealth(){
		
		if(Health > 0 || Health < HealthMax){ //this is where most mess't up happens
			
			// Both textures share the same origin and height, so the fill covers the left part of
			// the background. The y position is taken from the screen width.
			GUI.DrawTexture(new Rect(Screen.width/ScreenX,Screen.width/ScreenY,BarLengthMax/BarLengthEditor,Screen.height/HeightEditor),HealthBarBackground);
			GUI.DrawTexture(new Rect(Screen.width/ScreenX,Screen.width/ScreenY,(BarLengthMax - BarLost)/BarLengthEditor,Screen.height/HeightEditor),HealthBarImage);
			
		}
		
		
		if(Health == 0){

			GUI.DrawTexture(new Rect(Screen.width/ScreenX,Screen.width/ScreenY,BarLengthMax/BarLengthEditor,Screen.height/HeightEditor),HealthBarBackground);
			
			// At zero health the fill is drawn with width 0, and its height uses a fixed 40
			// instead of HeightEditor.
			GUI.DrawTexture(new Rect(Screen.width/ScreenX,Screen.width/ScreenY,0 ,Screen.height/40),HealthBarImage);
			
		}
		
		
	}
}
