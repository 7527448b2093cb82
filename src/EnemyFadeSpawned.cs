/*
 * Makes a spawned enemy unable to move or collide while it fades in, then gives it back movement
 * and collisions. Start calls FadeIn once, which freezes the rigidbody, swaps to a transparent
 * shader and turns off child colliders. Update then calls FadeOut each frame until fadeTimer
 * reaches fadeTimerMax, and on that last call FadeOut undoes all three.
 */
using UnityEngine;

public class EnemyFadeSpawned : MonoBehaviour 
{
	public GameObject model;
	public float fadeTimer;
	public float fadeTimerMax = 2;
	// Use this for initialization
	void Start () {

		FadeIn();
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(fadeTimer < fadeTimerMax)
		{
			FadeOut();
		}
	
	}

	void FadeIn()
	{
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		// This overrides the inspector value, so every spawn waits 1 second whatever fadeTimerMax
		// was set to.
		fadeTimerMax = 1;
		model.renderer.material.shader = Shader.Find("Transparent/Diffuse");

		foreach(Transform child in transform)
		{
			if(child.collider != null)
			{
				child.collider.enabled = false;
			}
		}
	}

	void FadeOut()
	{
		if(fadeTimer < fadeTimerMax)
		{
			fadeTimer += Time.deltaTime;
		}

		// This can only be true once: after it runs, Update's guard stops calling FadeOut. At 60
		// fps it takes about 60 frames.
		if(fadeTimer >= fadeTimerMax)
		{
			rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
			model.renderer.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");

			foreach(Transform child in transform)
			{
				if(child.collider != null)
				{
					child.collider.enabled = true;
				}
			}
		}
	}
}
