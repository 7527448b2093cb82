using UnityEngine;

public class Next : MonoBehaviour {

	public GameObject ComicPage;
	public int Count;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (guiTexture.HitTest(Input.mousePosition))
   		{
				if(Input.GetMouseButtonDown(0)) 
 				{
				}
		
 				if(Input.GetMouseButtonUp(0))
 				{
				if (Count == 0)
				{
								ComicPage.SendMessage("NextPage");
								Count++;
				}
				}
	
		}
	}
}
