using UnityEngine;
using System.Collections;

/// <summary>
/// The check-up: one of the CheckTools is chosen and dropped; ind_poss_to holds where the hint
/// points for each tool's i_val, and tools holds the tools in the same order.
/// </summary>
public class CheckUpSceme : MonoBehaviour {
	public static int i_tool;
	public Vector3[] ind_poss_to;
	public GameObject[] tools;

	IEnumerator tool1working()
	{
		MainPage.ClickSounds ();
		// Only the chosen tool is used, so the others can no longer be picked up.
		foreach (GameObject tool in tools)
			tool.GetComponent<BoxCollider> ().enabled = false;
		// The tool works on its place for two seconds.
		iTween.ScaleTo (tools [i_tool], iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		yield return new WaitForSeconds (2f);
		iTween.Stop (tools [i_tool]);
		MyParticles.TaskCompletionParticle ();
		MainPage.apriciationSounds ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.88f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
	}
}
