/*
 * Prepares a draggable tool. It hides currnt_item, puts the hint hand at ind_initialPos and pulses
 * this object. After 0.2 s it shows the hand looping toward ind_pos_rect_1 and attaches Drag, and
 * 0.1 s later it enables the collider.
 */
using UnityEngine;
using System.Collections;

public class needleWork : MonoBehaviour 
{
	public GameObject nextItem;
	public GameObject currnt_item;
	public GameObject mask;

	public Vector3 ind_pos_rect_1;
	public Vector3 oldPos;
	public Vector3 ind_initialPos;

	// Use this for initialization
	IEnumerator Start () 
	{
		GameObject.Find ("hand").transform.position = ind_initialPos;
		currnt_item.SetActive (false);
		iTween.ScaleTo (this.gameObject, iTween.Hash ("scale", new Vector3 (0.7f,0.7f,1f), "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		// The collider stays off until Drag is attached, so the object cannot be grabbed before
		// then.
		this.gameObject.GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("position", ind_pos_rect_1, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		this.gameObject.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);
		this.gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

	// Update is called once per frame
	void Update () 
	{

	}

}
