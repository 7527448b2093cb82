using UnityEngine;

public class TurnOffWhenDone : MonoBehaviour {
	public AudioSource SoundFile;
	// Use this for initialization
	void Start () {
		SoundFile = this.gameObject.audio;
	}
	
	// Update is called once per frame
	void Update () {
		if(!SoundFile.isPlaying)
		Destroy(this.gameObject);
	}
}
