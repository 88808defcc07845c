/*
 * Moves an object into place after waitFr seconds, either as a DOTween jump or as an iTween move.
 * b_movingItem is static and shared by every instance. Once it becomes true, each instance reacts
 * once: it either moves back to backPos after its delay or, with a zero delay, deactivates.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class mainPageBtnMove : MonoBehaviour 
{

	public float waitFr;
	public Vector3 pos;
	public Vector3 backPos;
	public static bool b_movingItem;
	public float delay;
	public bool b_jump;
	public bool b_soundPlay;
	public bool islocal;
	/// <summary>
	/// Makes an instance react to b_movingItem only once.
	/// </summary>
	bool b_sentBack;
	// Use this for initialization
	IEnumerator Start () {
		// Every instance's Start clears the shared flag.
		b_movingItem = false;
		yield return new WaitForSeconds (waitFr);
		if (b_jump) {
			this.gameObject.transform.DOJump (pos, 7f, 1, 1, false);
			yield return new WaitForSeconds (1);
			if (b_soundPlay) {
				MainPage.moveSounds ();
			}
		} else {		
			iTween.MoveTo (this.gameObject, iTween.Hash ("position", pos, "time", 1f, "islocal",islocal, "easetype", iTween.EaseType.linear));
			if (b_soundPlay) {
				MainPage.moveSounds ();
			}
		}

	}

	void Update () {
		
		if (b_movingItem && !b_sentBack) {
			if (delay != 0) {
				b_sentBack = true;
				iTween.MoveTo (this.gameObject, iTween.Hash ("position", backPos, "time", 1f,"delay",delay, "easetype", iTween.EaseType.linear));

			} else {


				b_sentBack = true;
				this.gameObject.SetActive (false);

			}
		}
	}
	public void settFalse()
	{
		this.gameObject.SetActive (false);
		b_movingItem = false;
	}
		
}
