using UnityEngine;

/// <summary>
/// The character chosen on the selection screen; 0 until one is chosen.
/// </summary>
public class CharSelection : MonoBehaviour {
	public static int i_chr;
}
