/*
 * Runs the splash screen: starts looping ping-pong tweens on objects found by name, then fills an
 * image bar each frame and loads build index 1 once it is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class splashScript : MonoBehaviour {

	public GameObject img;
	bool b_start;

	// Use this for initialization
	void Start () {
		b_start = true;
		iTween.ScaleTo(GameObject.Find("text"), iTween.Hash("scale", new Vector3(0.8f, 0.5f, 1), "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("hand 1"), iTween.Hash("y", 1.46f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));  
		iTween.MoveTo(GameObject.Find("hand 2"), iTween.Hash("y", 2.33f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));  
		iTween.MoveTo(GameObject.Find("hand 3"), iTween.Hash("y", 1.46f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {

		if(b_start){
			// The step is per frame, not per second: 1 / 0.003 is about 334 frames, roughly 5.6
			// seconds at 60 fps.
			img.GetComponent<Image>().fillAmount += 0.003f;
		if(img.GetComponent<Image>().fillAmount >= 1)
			{
				Application.LoadLevel(1);
				b_start = false;
			}
		}
	}
}
