using UnityEngine;

public class Audio : MonoBehaviour {

	void Awake (){

		// Clearing the flag lets SoundInit start the music again later.
		GameObject music = GameObject.Find("GamePlayM");
		if(music)
		{
			SoundInit.AudioBegin = false;
			Destroy (music);
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
