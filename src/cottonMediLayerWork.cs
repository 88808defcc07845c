using UnityEngine;
using System.Collections;

/// <summary>
/// The medicine on cotton, in two stages of CotMedtool: dropped in its first box it tips the
/// medicine onto the cotton, then it is rubbed over the second box (Gx, Lx, Gy, Ly) until the
/// medicine layer shows. nextTool comes after.
/// </summary>
public class cottonMediLayerWork : MonoBehaviour {
	public float Gx, Lx, Gy, Ly;
	public GameObject nextTool;

	IEnumerator working_rect_1()
	{
		GameObject tool = GameObject.Find ("CotMedtool");
		// Waits for the one second tip that Drag started.
		yield return new WaitForSeconds (1f);
		MyParticles.TaskCompletionParticle ();
		iTween.RotateTo (tool, iTween.Hash ("rotation", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		dragValuesContainer box = tool.GetComponent<dragValuesContainer> ();
		box.setBox (Gx, Lx, Gy, Ly);
		box.rect2cont = false;
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (GameManager.Instance.toolOn (tool));
	}

	IEnumerator working_rect_2()
	{
		GameObject.Find ("rub").GetComponent<AudioSource> ().Stop ();
		MyParticles.TaskCompletionParticle ();
		MainPage.apriciationSounds ();
		iTween.MoveTo (GameObject.Find ("CotMedtool"), iTween.Hash ("x", 10f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (1f);
		StartCoroutine (GameManager.Instance.toolOn (nextTool));
	}
}
