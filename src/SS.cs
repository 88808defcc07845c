/*
 * Loads a scene by name after delayToLoad seconds, first activating the optional particles object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SS : MonoBehaviour 
{
	public float delayToLoad;
	public GameObject particles;
	// Use this for initialization
	void Start () 
	{

	}

	public void LoadScene(string nameOfScene)
	{
		if (particles != null) 
		{
			particles.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
		{
			// While RemoveAds is 0, these three scene names are sent straight to "CMain Scene"
			// with no delay; any other name, or any name once RemoveAds is set, waits and then
			// loads.
			if (nameOfScene == "Ball" || nameOfScene == "CleaningScanner" || nameOfScene == "Glasses") {
				SceneManager.LoadScene ("CMain Scene");
			} else {
				StartCoroutine (WaitAndLoadScenePlayCompletionParticle (delayToLoad, nameOfScene));
			}
		} 
		else 
		{
			StartCoroutine (WaitAndLoadScenePlayCompletionParticle (delayToLoad, nameOfScene));
		}
	}

	IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime, string nameOfScene)
	{
		yield return new WaitForSeconds(waitTime);
		SceneManager.LoadScene(nameOfScene);
	}
}
