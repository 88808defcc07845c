using UnityEngine;
using System.Collections;

/// <summary>
/// Once injection_toolWork has landed and turned, it becomes a button with the hint hand2 on it.
/// </summary>
public class InjuctionWorking : MonoBehaviour {

	IEnumerator SetObj_buton()
	{
		// Waits for the one second turn that Drag started.
		yield return new WaitForSeconds (1f);
		GameObject.Find ("hand2").transform.position = GameObject.Find ("injection_toolWork").transform.position;
		GameObject.Find ("hand2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("injection_toolWork").GetComponent<tk2dButton> ().enabled = true;
	}
}
