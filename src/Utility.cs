using UnityEngine;

public class Utility {

	/// <summary>
	/// True in the frame the mouse goes down over the collider.
	/// </summary>
	public static bool isClicked_2D(Collider2D col)
	{
		return Input.GetMouseButtonDown (0) && col.OverlapPoint (Camera.main.ScreenToWorldPoint (Input.mousePosition));
	}
}
