/*
 * Starts one looping background track that survives scene loads; the static AudioBegin flag stops
 * later copies from playing until Audio.Awake clears it after destroying "GamePlayM".
 */
using UnityEngine;

public class SoundInit : MonoBehaviour {
	
	public static bool AudioBegin = false;
	public AudioClip SoundClip;
	[HideInInspector]
	public AudioSource SoundSource;

	void Awake ()
	{
		if(AudioBegin == false && CCAppController.IsMusick)
		{
			DontDestroyOnLoad (this.gameObject);
			SoundSource = this.gameObject.AddComponent<AudioSource> ();
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume = 1;
			SoundSource.Play();
			AudioBegin=true;
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
