using UnityEngine;

public class ToPlay : MonoBehaviour {

	public GameObject parent;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(this.GetComponent<Collider2D>()))
		{
			if (CCAppController.volume) {
				CCAppController.backScreen = false;
			}
			// Time scale back to 1 so play runs at normal speed again.
			Time.timeScale=1;
			parent.SetActive(false);
		}
	}
}
