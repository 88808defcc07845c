using UnityEngine;
using System.Collections;

/// <summary>
/// Once the drip is on the needle, nextItem is shown.
/// </summary>
public class DripToolWorkimg : MonoBehaviour {
	public GameObject nextItem;

	IEnumerator activeNextObj()
	{
		yield return new WaitForSeconds (1f);
		MainPage.moveSounds ();
		nextItem.SetActive (true);
	}
}
