/*
 * Handles the end-of-level buttons. next_btn sets the static b_levelEnd, may unlock the next
 * level, and loads build index 4 after 1 s; goBack only waits and loads build index 4.
 */
using UnityEngine;
using System.Collections;

public class nextBtnWork : MonoBehaviour 
{

	public static bool b_levelEnd;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator next_btn()
	{
		MainPage.ClickSounds ();
		b_levelEnd = true;
		// Unlocks only when the player finishes the highest unlocked level: level 3 with
		// unlockLevel 3 gives 4. Replaying level 2 changes nothing, and unlockLevel stops at 10.
		if (PlayerPrefs.GetInt ("level") == PlayerPrefs.GetInt ("unlockLevel") && PlayerPrefs.GetInt ("level") < 10) {
			PlayerPrefs.SetInt ("unlockLevel", (PlayerPrefs.GetInt ("unlockLevel") + 1));
		}
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (4);
	}
	IEnumerator goBack()
	{

		MainPage.ClickSounds ();

		yield return new WaitForSeconds (1f);
		Application.LoadLevel (4);
	}

}
