using UnityEngine;

/// <summary>
/// A tool's drop box (Gx &lt; x &lt; Lx, Gy &lt; y &lt; Ly), where it snaps and its i_val. rect2cont
/// marks the first of a tool's two stages.
/// </summary>
public class dragValuesContainer : MonoBehaviour {
	public float Gx, Lx, Gy, Ly;
	public Vector3 pos;
	public int i_val;
	public bool rect2cont;

	/// <summary>
	/// Moves the box, as the levels do for a tool's second stage.
	/// </summary>
	public void setBox(float gx, float lx, float gy, float ly)
	{
		Gx = gx;
		Lx = lx;
		Gy = gy;
		Ly = ly;
	}
}
