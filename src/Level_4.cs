using UnityEngine;
using System.Collections;

/// <summary>
/// The sugar test: the needle pricks and shows the blood drop, then the machine is brought and
/// shows its reading. Started by name from Drag.
/// </summary>
public class Level_4 : MonoBehaviour {
	public GameObject blood;
	public GameObject reading;

	IEnumerator shugar_needleWork()
	{
		MainPage.painicSounds ();
		yield return new WaitForSeconds (0.5f);
		blood.SetActive (true);
		MyParticles.TaskCompletionParticle ();
		iTween.MoveTo (GameObject.Find ("Shuger_needle"), iTween.Hash ("x", 10f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (1f);
		StartCoroutine (GameManager.Instance.toolOn (GameObject.Find ("shuger_machine")));
	}

	IEnumerator shugar_MachineWork()
	{
		MainPage.ClickSounds ();
		// The reading counts on its textEnable before it settles.
		reading.SetActive (true);
		yield return new WaitForSeconds (3f);
		MyParticles.TaskCompletionParticle ();
		MainPage.apriciationSounds ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.88f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
	}
}
