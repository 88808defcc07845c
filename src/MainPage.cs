/*
 * Drives the main menu and provides static sound helpers. Start gives the "level" and
 * "unlockLevel" prefs a first value of 1, then starts mainpageTools, a demo animation that
 * restarts itself when it ends. mainBtns handles menu buttons by number. Its sound toggle swaps
 * the button's sprite and its itemNumber between 3 and 4. The static sound methods load a random
 * clip from "Sound/" and play it on an AudioSource found by object name, so any scene calling them
 * needs objects with those names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainPage : MonoBehaviour {
	public GameObject coton,inj,skinMed,injPush,innerLayer;

	public GameObject sndBtn;
	public GameObject chartr ,chair;

	/// <summary>
	/// Each field holds the last clip loaded by its helper and is overwritten on every call.
	/// </summary>
	public static AudioClip appreciationClip;
	public static AudioClip clickClip;
	public static AudioClip effectClip;
	public static AudioClip moveClip;
	public static AudioClip hurtClip;


	public AudioSource cotonRub;
	public AudioSource injuctionFill;
	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for a missing key, so this seeds the pref on the first run.
		if (PlayerPrefs.GetInt ("level") == 0) {
			PlayerPrefs.SetInt ("level", 1);
		}

		if (PlayerPrefs.GetInt ("unlockLevel") == 0) {
			PlayerPrefs.SetInt ("unlockLevel", 1);
		}
		// Started by name, so it can also be stopped by name with StopCoroutine.
		StartCoroutine ("mainpageTools");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	IEnumerator mainpageTools()
	{
		// The character starts moving after a 1 s delay and the chair at once; the 2.5 s wait
		// covers both.
		iTween.MoveTo (chartr, iTween.Hash ("x", 1.49f, "time", 1f,"delay",1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (chair, iTween.Hash ("x", 1.58f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(2.5f);
		iTween.MoveTo (coton, iTween.Hash ("x", 0.51f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(1.1f);
		// The cotton swings between x 0.51 and 0.86 while the rub sound plays for 2 s. iTween.Stop
		// ends that loop before the cotton leaves to x 10.
		iTween.MoveTo (coton, iTween.Hash ("x", 0.86f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack,"looptype",iTween.LoopType.pingPong));
		skinMed.SetActive (true);
		cotonRub.Play ();
		yield return new WaitForSeconds(2f);
		cotonRub.Stop ();
		iTween.Stop (coton);
		iTween.MoveTo (coton, iTween.Hash ("x", 10f, "time", 1f,"delay",0.1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo (inj, iTween.Hash ("x", 0.18f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (inj, iTween.Hash ("z", 130f, "time", 3f, "Easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (3.2f);
		injuctionFill.Play ();

		// Over 3 s the plunger moves to local y -1.14 and innerLayer's y scale drops to 0.
		iTween.MoveTo (injPush, iTween.Hash ("y", -1.14f,"islocal",true, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (innerLayer, iTween.Hash ("y",0f, "time", 3f, "easetype", iTween.EaseType.linear));
		painicSounds ();
		yield return new WaitForSeconds (3f);
		iTween.MoveTo (inj, iTween.Hash ("x", 10.53f,"y",1.97f, "time", 1f, "easetype", iTween.EaseType.linear));
		painicSounds ();
		yield return new WaitForSeconds (1f);
		injuctionFill.Stop ();
		// Resets for the next pass: innerLayer's scale is restored, skinMed is made transparent
		// and hidden, and the plunger and syringe go back.
		innerLayer.transform.localScale = new Vector3 (1, 1, 1);
		skinMed.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f,0f);
		skinMed.SetActive (false);
		iTween.MoveTo (injPush, iTween.Hash ("y", -2.06f,"islocal",true, "time", 3f, "easetype", iTween.EaseType.linear));

		iTween.RotateTo(inj,iTween.Hash("z",0f,"time",0.1f,"Easetype",iTween.EaseType.linear));
		// Restarting itself makes the demo loop without end. Each pass waits 2.5 + 1.1 + 2 + 1 +
		// 3.2 + 3 + 1 = 13.8 s.
		StartCoroutine ("mainpageTools");
	}
		

	IEnumerator mainBtns(int btn)
	{
		// Case 1 loads build index 2 after 0.5 s. Case 3 mutes and sets itemNumber to 4, and case
		// 4 unmutes and sets it back to 3, so one button toggles. Cases 2, 5 and 6 only log, and
		// other values do nothing.
		switch(btn)
		{
		case 1:
			apriciationSounds ();
			ClickSounds ();
			MyParticles.TaskCompletionParticle ();
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel (2);
			break;

		case 2:
			ClickSounds ();
			Debug.Log ("rate");
			break;
		case 3:
				ClickSounds ();
			AudioListener.volume = 0;
			Debug.Log ("sound Vol 0");
			sndBtn.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("MainPage/sound off");
			sndBtn.GetComponent<tk2dButton> ().itemNumber = 4;
			break;
		case 4:
			sndBtn.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("MainPage/sound");
			sndBtn.GetComponent<tk2dButton> ().itemNumber = 3;
			Debug.Log ("sound Vol 1");
			AudioListener.volume = 1;
			break;
		case 5:
			Debug.Log ("stop ads");
			break;
		case 6:
			Debug.Log ("iap");
			break;
		}
	}
	public static void apriciationSounds()
	{
		int rand;
		// The integer Range excludes its maximum, so this picks "Sound/1" to "Sound/32". If a clip
		// is missing, the cast yields null.
		rand = UnityEngine.Random.Range(1,33);
		appreciationClip =  Resources.Load("Sound/" + rand, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("AppSnd").GetComponent<AudioSource> ().clip = appreciationClip;
		GameObject.Find ("AppSnd").GetComponent<AudioSource> ().Play ();


	}
	public static void ClickSounds()
	{
		int rand;
		// Picks click_1 to click_10.
		rand = UnityEngine.Random.Range(1,11);
		clickClip =  Resources.Load("Sound/click_" + rand, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("Sndclick").GetComponent<AudioSource> ().clip = clickClip;
		GameObject.Find ("Sndclick").GetComponent<AudioSource> ().Play ();


	}
	public static void effectSounds()
	{
		int rand;
		// Picks effect1 to effect6.
		rand = UnityEngine.Random.Range(1,7);
		effectClip =  Resources.Load("Sound/effect"+ rand, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("effclick").GetComponent<AudioSource> ().clip = effectClip;
		GameObject.Find ("effclick").GetComponent<AudioSource> ().Play ();

	}
	public static void moveSounds()
	{
		int rand;
		rand = UnityEngine.Random.Range(1,7);
		moveClip =  Resources.Load("Sound/move"+ rand, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource> ().clip = moveClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource> ().Play ();

	}
	public static void painicSounds()
	{
		int rand;
		// Picks hurt1 to hurt4. It plays on "moveclick", the same source as moveSounds, so it cuts
		// off any move sound that is playing.
		rand = UnityEngine.Random.Range(1,5);
		hurtClip =  Resources.Load("Sound/hurt"+ rand, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource> ().clip = hurtClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource> ().Play ();

	}
}
