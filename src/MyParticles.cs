using UnityEngine;

public class MyParticles : MonoBehaviour {
	public static int a,b,c;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	/// <summary>
	/// Range excludes the top value, so this plays cmlete1 or cmlete2 and one of Line_001 to
	/// Line_005.
	/// </summary>
	public static void SceneCompPaticle()
	{
		GameObject.Find ("Scene_Complete").GetComponent<ParticleSystem> ().Play ();
		a = UnityEngine.Random.Range (1, 3);
		GameObject.Find ("cmlete" + a).GetComponent<ParticleSystem> ().Play ();
		b = UnityEngine.Random.Range (1, 6);
		GameObject.Find ("Line_00" + b).GetComponent<ParticleSystem> ().Play ();
	}
	public static void TaskCompletionParticle()
	{
		// Plays one of Hit_01 to Hit_05; each one must exist in every scene that calls this.
		c = UnityEngine.Random.Range (1, 6);
		GameObject.Find ("Hit_0" + c).GetComponent<ParticleSystem> ().Play ();
	}
	public static void stopParticl()
	{
		// Find does not return inactive objects, so once this has run, a second call fails.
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
