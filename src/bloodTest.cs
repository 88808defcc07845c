using UnityEngine;
using System.Collections;

/// <summary>
/// The test bottle, once in place, fills with blood; then the level can be finished.
/// </summary>
public class bloodTest : MonoBehaviour {
	public GameObject blood;

	IEnumerator bloodTestBotle()
	{
		iTween.ScaleTo (blood, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
		MainPage.apriciationSounds ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.88f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		// Drag has already put hand1 by the next button.
		GameObject.Find ("hand1").GetComponent<SpriteRenderer> ().enabled = true;
	}
}
