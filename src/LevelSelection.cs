/*
 * Runs the level-select screen. Start pulses item_1 and turns on the button animators. selectLevel
 * highlights one of buttons btn1 to btn6, sets the lock overlay from the "RemoveAds" and
 * "unlockLevel" prefs, slides "scroll" out and back, and swaps the item sprites to the chosen
 * level. loadnewLevel saves the level to the "level" pref and loads a scene. It either loads build
 * index 11, after handing DProjectManager.loadSceneNumber the offset scene number, or loads the
 * scene named "Level_" plus the level. goToHome destroys "AdsData" and returns to build index 1.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	/// <summary>
	/// Set only in loadnewLevel; read only when it is passed on to DProjectManager.loadSceneNumber.
	/// </summary>
	int sceneNumber;
	int sceneOffset;
	void Awake () 
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
		// sceneOffset, added to a level number, gives the scene index used after the ad scene;
		// for example, level 5 gives 9.
		sceneNumber = 0;sceneOffset=4; 
		// Scales item_1 toward 1 and back again without end because of the ping-pong loop, so it
		// keeps pulsing.
		iTween.ScaleTo (GameObject.Find("item_1"),iTween.Hash ("scale", new Vector3(1f,1f,1f),"time", 1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		// Starts at 2, so btn1's Animator is left in its scene state here.
		for (int i = 2; i <= 6; i++) {
			GameObject.Find ("btn" + i).GetComponent<Animator> ().enabled = true;

		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		
	}

	IEnumerator selectLevel(int levl)
	{
		MainPage.ClickSounds ();
		MainPage.moveSounds ();

		// The chosen button shows its child 0 and has its animator frozen; every other button
		// hides child 0 and keeps animating. All six buttons are disabled until the loop after the
		// wait turns them back on.
		for(int i =1;i<=6;i++)
		{
			if (levl != i) {
				GameObject.Find ("btn" + i).transform.GetChild (0).gameObject.SetActive (false);
				GameObject.Find ("btn" + i).GetComponent<Animator> ().enabled = true;
			}

			else 
			{

					GameObject.Find("btn" + i).transform.GetChild (0).gameObject.SetActive (true);
				GameObject.Find("btn" + i).GetComponent<Animator> ().enabled = false;
			}

			GameObject.Find ( "btn" + i).GetComponent<tk2dButton> ().enabled = false;
		}

		// If RemoveAds is 1, the overlay is always hidden. Otherwise it shows only for a level
		// above unlockLevel: with unlockLevel 3, level 5 shows it and level 2 hides it.
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			if (levl <= PlayerPrefs.GetInt ("unlockLevel")) {
				GameObject.Find ("item_2").transform.GetChild (0).gameObject.SetActive (false);
			} else {
				GameObject.Find ("item_2").transform.GetChild (0).gameObject.SetActive (true);
			}
		} else {

			GameObject.Find ("item_2").transform.GetChild (0).gameObject.SetActive (false);
		}
		// The sprite path is built from the level, so level 3 loads "LevelSelection/itm_3". item_2
		// gets it now, while the scroll slides to x -10 over the 1 s wait.
		GameObject.Find ("item_2").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("LevelSelection/itm_" + levl);
		iTween.MoveTo (GameObject.Find ("scroll"), iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("item_1"), iTween.Hash ("z", 35f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find ("item_2"), iTween.Hash ("z", 35f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		// item_1 cannot be tapped during the 1 s transition.
		GameObject.Find ("item_1").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (1f);

		GameObject.Find ("item_1").GetComponent<tk2dButton> ().enabled = true;
		// item_1's button carries the chosen level in itemNumber.
		GameObject.Find ("item_1").GetComponent<tk2dButton>().itemNumber = levl;

		// Uses the same lock rule as for item_2, but this one also leaves item_1's button disabled
		// when the level is locked.
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			if (levl <= PlayerPrefs.GetInt ("unlockLevel")) {
				GameObject.Find ("item_1").transform.GetChild (0).gameObject.SetActive (false);
				GameObject.Find("item_1").GetComponent<tk2dButton> ().enabled = true;
			} else {
				GameObject.Find ("item_1").transform.GetChild (0).gameObject.SetActive (true);
				GameObject.Find("item_1").GetComponent<tk2dButton> ().enabled = false;
			}
		} else {
			GameObject.Find ("item_1").transform.GetChild (0).gameObject.SetActive (false);
			GameObject.Find("item_1").GetComponent<tk2dButton> ().enabled = true;
		}
		GameObject.Find ("item_1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("LevelSelection/itm_" + levl);
		// Snaps the scroll back to x 0 in 0.01 s and turns both items back to 0 degrees, now
		// showing the new sprite.
		iTween.MoveTo (GameObject.Find ("scroll"), iTween.Hash ("x", 0f, "time", 0.01f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("item_1"), iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("item_2"), iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		// Re-enables every button except the chosen one, which stays disabled while it is the
		// current choice.
		for(int i =1;i<=6;i++)
		{
			if (levl != i) {
				GameObject.Find ("btn" + i).GetComponent<tk2dButton> ().enabled = true;
			} else {

				GameObject.Find ("btn" + i).GetComponent<tk2dButton> ().enabled = false;
			}


		}
	}

	IEnumerator loadnewLevel(int lvl)
	{
		PlayerPrefs.SetInt ("level",lvl);
		sceneNumber = lvl + sceneOffset;
		MainPage.ClickSounds ();
		Debug.Log ("lev : " + lvl);
		// Freezes all six buttons and their animators so the screen takes no input during the
		// half-second delay.
		for(int i =1;i<=6;i++)
		{
			GameObject.Find ("btn" + i).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("btn" + i).GetComponent<Animator> ().enabled = false;
		}
		GameObject.Find("item_1").GetComponent<tk2dButton> ().enabled = false;
		MyParticles.TaskCompletionParticle ();
		yield return new WaitForSeconds (0.5f);
		// Chooses the scene. With ads on and an unlocked level above 3, index 11 is loaded. For
		// example, lvl 5 with unlockLevel 6 sets loadSceneNumber to 9. Any other case, such as lvl
		// 2, loads "Level_2" directly.
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			if (lvl <= PlayerPrefs.GetInt ("unlockLevel") && lvl > 3) {
				Debug.Log ("mini video popup");
				Debug.Log (sceneNumber);
				DProjectManager.loadSceneNumber = sceneNumber;

				Application.LoadLevel (11);
			} else {
				Application.LoadLevel ("Level_" + lvl);
			}
		} else {
			Application.LoadLevel ("Level_" + lvl);
		}


	}

	IEnumerator goToHome()
	{
		MainPage.ClickSounds ();
		// Disables the home button for the half-second wait before the scene change.
		GameObject.Find ("home").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		Destroy (GameObject.Find("AdsData"));
		Application.LoadLevel (1);
	}
}
