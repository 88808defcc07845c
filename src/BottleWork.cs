using UnityEngine;
using System.Collections;

/// <summary>
/// Once the strip is on the bottle, the bottle can be dragged for its second stage, to the box
/// Gx, Lx, Gy, Ly where it snaps to pos.
/// </summary>
public class BottleWork : MonoBehaviour {
	public float Gx, Lx, Gy, Ly;
	public Vector3 pos;

	IEnumerator addDrag()
	{
		yield return new WaitForSeconds (0.5f);
		dragValuesContainer box = GetComponent<dragValuesContainer> ();
		box.setBox (Gx, Lx, Gy, Ly);
		box.pos = pos;
		box.rect2cont = false;
		StartCoroutine (GameManager.Instance.toolOn (this.gameObject));
	}
}
