using UnityEngine;
using System.Collections;

/// <summary>
/// Holds where the tool in hand was picked up, so Drag can put it back.
/// </summary>
public class GameManager {
	static GameManager instance;
	public Vector3 is_old_position;

	public static GameManager Instance {
		get {
			if (instance == null)
				instance = new GameManager ();
			return instance;
		}
	}

	/// <summary>
	/// Brings in the next tool as Level_6 does: the hint hand at it, Drag added, then its collider
	/// on 0.1 s later.
	/// </summary>
	public IEnumerator toolOn(GameObject tool)
	{
		GameObject.Find ("hand").transform.position = tool.transform.position;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		tool.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);
		tool.GetComponent<BoxCollider> ().enabled = true;
	}
}
