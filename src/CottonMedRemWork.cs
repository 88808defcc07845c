using UnityEngine;
using System.Collections;

/// <summary>
/// Once the cotton has wiped the medicine away it leaves, and nextTool comes.
/// </summary>
public class CottonMedRemWork : MonoBehaviour {
	public GameObject nextTool;

	IEnumerator cottonToolWorking()
	{
		MyParticles.TaskCompletionParticle ();
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", 10f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (1f);
		StartCoroutine (GameManager.Instance.toolOn (nextTool));
	}
}
