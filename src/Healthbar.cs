/*
 * Shows CurrentHealth/MaxHealth in a GUI box whose width shrinks from half the screen.
 * AdjustCurrentHealth clamps the value and recomputes the width, and Update calls it with 0 each
 * frame to re-apply both.
 */
using UnityEngine;

public class Healthbar : MonoBehaviour {
	
	public float HealthBarLength;
	public int MaxHealth = 100;
	public int CurrentHealth = 100;

	// Use this for initialization


	void Start () 
	{
		HealthBarLength = Screen.width/ 2;
	}
	
	// Update is called once per frame
	void Update ()
	{
		AdjustCurrentHealth(0);
		
	}
	void OnGUI ()
	{
	GUI.Box(new Rect (10, 10, HealthBarLength , 20), CurrentHealth + "/" + MaxHealth );
	}
	
	public void AdjustCurrentHealth(int adj)
	{
	CurrentHealth += adj;
	
	if (CurrentHealth <0)
	{CurrentHealth=0;}
		if (CurrentHealth > MaxHealth)
		{CurrentHealth = MaxHealth;}
		if (MaxHealth <1)
		{MaxHealth =1;}
		HealthBarLength = (Screen.width/ 2) * ((float) CurrentHealth/ (float)MaxHealth);
	}
}
