using UnityEngine;
using System.Collections;

/// <summary>
/// The blood sample: the tray in the doctor's hand carries the bottle away, and the band tool
/// becomes a button once it is on the arm. Started by name from Drag.
/// </summary>
public class Level_2 : MonoBehaviour {

	IEnumerator move_drTray()
	{
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("dr_hand"), iTween.Hash ("x", 10f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("hand1").transform.position = GameObject.Find ("needleTool").transform.position;
		GameObject.Find ("hand1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("needleTool").GetComponent<tk2dButton> ().enabled = true;
	}

	IEnumerator bandToolBtnWork()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("hand2").transform.position = GameObject.Find ("bandTool").transform.position;
		GameObject.Find ("hand2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("bandTool").GetComponent<tk2dButton> ().enabled = true;
	}
}
