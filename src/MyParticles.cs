/*
 * Plays effect particle systems that it finds in the scene by object name, choosing some of them
 * at random.
 */
using UnityEngine;

public class MyParticles : MonoBehaviour {
	public static int completeNumber,lineNumber,hitNumber;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public static void SceneCompPaticle()
	{
		GameObject.Find ("Scene_Complete").GetComponent<ParticleSystem> ().Play ();
		// Range(1, 3) gives 1 or 2, matching "cmlete1" or "cmlete2".
		completeNumber = UnityEngine.Random.Range (1, 3);
		GameObject.Find ("cmlete" + completeNumber).GetComponent<ParticleSystem> ().Play ();
		// Gives 1 to 5, matching "Line_001" to "Line_005".
		lineNumber = UnityEngine.Random.Range (1, 6);
		GameObject.Find ("Line_00" + lineNumber).GetComponent<ParticleSystem> ().Play ();
	}
	public static void TaskCompletionParticle()
	{
		// Gives 1 to 5, so one of "Hit_01" to "Hit_05" plays.
		hitNumber = UnityEngine.Random.Range (1, 6);
		GameObject.Find ("Hit_0" + hitNumber).GetComponent<ParticleSystem> ().Play ();
	}
	public static void stopParticl()
	{
		// This deactivates the objects; GameObject.Find does not find inactive objects, so the
		// lookups above stop finding these names afterwards.
		GameObject.Find ("Scene_Complete").SetActive(false);
		GameObject.Find ("cmlete1").SetActive(false);
		GameObject.Find ("cmlete2").SetActive(false);

		GameObject.Find ("Line_001").SetActive(false);
		GameObject.Find ("Line_002").SetActive(false);
		GameObject.Find ("Line_003").SetActive(false);
		GameObject.Find ("Line_004").SetActive(false);
		GameObject.Find ("Line_005").SetActive(false);
	
	}
}
