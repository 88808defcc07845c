/*
 * Gates a parent button behind a lock: Start disables the parent's BoxCollider2D and Button unless
 * RemoveAds is 1 or the string saved under this lockID's name equals LockID.None's name, which
 * SceneLoader.UpdateLocks writes. Unlocking re-enables them, optionally shows the video icon and
 * destroys this lock object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Locker : MonoBehaviour 
{
	public GameObject unlockPopUp;
	public GameObject scroller;
	public LockID lockID;
	public bool hasVideo;
	public GameObject videoIcon;

	void Awake () 
	{
		
	}

	void Start () 
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) 
		{
			Unlock ();
		} 
		else 
		{
			Lock ();
			Check ();
		}
	}

	void Check()
	{
		if (PlayerPrefs.GetString (lockID.ToString ()) == LockID.None.ToString ()) 
		{
			Unlock ();
		}
	}

	void Lock()
	{
		if (this.gameObject.transform.parent.GetComponent<BoxCollider2D> ()) 
		{
			this.gameObject.transform.parent.GetComponent<BoxCollider2D> ().enabled = false;
		}
		if (this.gameObject.transform.parent.GetComponent<Button> ()) 
		{
			this.gameObject.transform.parent.GetComponent<Button> ().enabled = false;
		}
	}

	void Unlock()
	{
		if (this.gameObject.transform.parent.GetComponent<BoxCollider2D> ()) 
		{
			this.gameObject.transform.parent.GetComponent<BoxCollider2D> ().enabled = true;
		}
		if (this.gameObject.transform.parent.GetComponent<Button> ()) 
		{
			this.gameObject.transform.parent.GetComponent<Button> ().enabled = true;
		}

		if (hasVideo) 
		{
			videoIcon.SetActive (true);
		}

		// Only this lock overlay is removed; the parent keeps its re-enabled input.
		Destroy (this.gameObject);
	}

	public  void UnlockDialogueBox()
	{
		// Scrolling is turned off while the popup is open and restored by CloseUnlockDialogueBox;
		// scroller may be left unset.
		unlockPopUp.SetActive (true);
		if (scroller) {
			scroller.GetComponent<ScrollRect> ().enabled = false;
		}
	}
	public  void CloseUnlockDialogueBox()
	{
		unlockPopUp.SetActive (false);
		if (scroller) {
			scroller.GetComponent<ScrollRect> ().enabled = true;
		}
	}
}
