using UnityEngine;

public class MusicOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The music plays only if CCAppController.music is set when the scene starts.
		if(CCAppController.music){
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
