/*
 * Plays level 6 as a chain of timed stages. Awake loads the body and closed-eyes sprites for the
 * character in CharSelection.i_chr. Start zeroes the germ count and turns off the colliders on the
 * ice and spray tools. injunctionBtnOn shows the hint hand and enables the injection button.
 * injunctionSuckWork then animates the injection and turns the ice into a draggable tool.
 * iceTool_stopWork does the same for the spray tool and slides "next" in. Each tool's collider is
 * enabled only at the end of the stage that prepares it.
 */
using UnityEngine;
using System.Collections;

public class Level_6 : MonoBehaviour {
	public GameObject Injunction;
	public GameObject ice;
	/// <summary>
	/// Static, so it would keep its value across scene loads; Start sets it back to 0 each time the
	/// level begins.
	/// </summary>
	public static int i_germCount;

	// Use this for initialization
	void Awake () 
	{
		
		// The path depends on the character: i_chr 2 loads "Level_6/mouths/char 2/body". Running
		// in Awake sets the sprites before the first frame.
		GameObject.Find ("bg").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Level_6/mouths/char " + CharSelection.i_chr + "/body");
		GameObject.Find ("close eyes").GetComponent<SpriteRenderer> ().sprite = 
		Resources.Load<Sprite> ("Level_6/mouths/char " + CharSelection.i_chr + "/close eyes");
	}

	void Start () 
	{
		// Spins "ind" by -360 degrees at speed 100, reversing direction each pass.
		iTween.RotateBy (GameObject.Find ("ind"),iTween.Hash ("z",-360f,"speed",100f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		i_germCount = 0;
		// Both colliders stay off until their stage enables them, so neither tool can be grabbed
		// early.
		ice.GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("sprayTool").GetComponent<BoxCollider> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator injunctionBtnOn()
	{

		// Puts the hand at a fixed spot, but it only becomes visible, together with the injection
		// button, after 0.5 s.
		GameObject.Find ("hand2").transform.position = new Vector2 (1.15f, -0.28f);
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("injection_tool1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand2").GetComponent<SpriteRenderer> ().enabled = true;
	}
	IEnumerator injunctionSuckWork()
	{
		
		MainPage.ClickSounds ();
		// Turns off the injection button and hides the hand for the rest of the sequence.
		GameObject.Find ("injection_tool1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hand2").GetComponent<SpriteRenderer> ().enabled = false;
		MainPage.painicSounds ();
		// Shrinks the syringe and moves it to the target over 1 s, which the following wait
		// matches.
		iTween.ScaleTo (Injunction, iTween.Hash ("scale", new Vector3 (0.5f, 0.5f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Injunction, iTween.Hash ("x", -0.04f, "y", 0.85f, "time", 1f, "Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("injectionfilling1").GetComponent<AudioSource> ().Play ();
		// Runs the 3 s fill: plunger push1 slides in local space, the medicine scales up to 1, and
		// SuckItem shrinks to 0.3. The filling sound stops when the wait ends.
		iTween.MoveTo (GameObject.Find ("push1"), iTween.Hash ("x", 0.03f, "y", -2.06f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("injection medicine1"), iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("SuckItem"), iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0f), "time", 3f, "Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3f);
		MainPage.ClickSounds ();
		MainPage.painicSounds ();
		GameObject.Find ("injectionfilling1").GetComponent<AudioSource> ().Stop ();
		MyParticles.TaskCompletionParticle ();
		// Tilts the syringe to 23 degrees, then after 1 s sends it off to (-1.61, -3.54) with an
		// overshooting ease.
		iTween.RotateTo (Injunction, iTween.Hash ("z", 23f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (Injunction, iTween.Hash ("x", -1.61f, "y", -3.54f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.ScaleTo (Injunction, iTween.Hash ("scale", new Vector3 (0.5f, 0.5f, 1), "time", 0.1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		// Shows ice child 0 and grows the ice to 1.2. After 1.5 s it swaps in the icon sprite and
		// attaches Drag.
		ice.transform.GetChild (0).gameObject.SetActive (true);		
		iTween.ScaleTo (ice, iTween.Hash ("Scale", new Vector3 (1.2f, 1.2f, 1.0f), "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("hand").transform.position = new Vector2 (0.99f, -4.3f);
		yield return new WaitForSeconds (1.5f);
		ice.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Level_6/ice icon and tool");
		ice.AddComponent<Drag> ();
		GameObject.Find ("nextOBJ").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		// The hand repeatedly slides toward (0.22, 0.47) as a drag hint.
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("position", new Vector3 (0.22f, 0.47f, 0f), "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds (0.1f);
		// The collider comes on 0.1 s after Drag is attached and is the stage's last step, so the
		// ice becomes grabbable only once it is set up.
		ice.GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("ind").transform.position = new Vector2 (-0.35f, 0.88f);

	}

	IEnumerator iceTool_stopWork()
	{
		MyParticles.TaskCompletionParticle ();
		GameObject.Find ("hand").transform.position = new Vector2 (2.54f, -3.96f);
		yield return new WaitForSeconds (1.5f);
		// Children are picked by index, so children 1 and 3 of sprayTool depend on the hierarchy
		// order.
		GameObject.Find ("sprayTool").transform.GetChild (1).gameObject.SetActive (true);
		GameObject.Find ("sprayTool").transform.GetChild (3).gameObject.SetActive (true);
		GameObject.Find ("sprayTool").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Level_6/spray icon");
		iTween.ScaleTo (GameObject.Find ("sprayTool"), iTween.Hash ("Scale", new Vector3 (1.2f, 1.2f, 1.0f), "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.2f);
		// Brings "next" in to x 2.88 while the spray tool becomes draggable in the same way as the
		// ice.
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.88f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.MoveTo (GameObject.Find("hand"), iTween.Hash("position",new Vector3(0.69f,0.36f,0f),"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		GameObject.Find ("nextOBJ").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("sprayTool").AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("sprayTool").GetComponent<BoxCollider> ().enabled = true;
	}
}
