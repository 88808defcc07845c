/*
 * Static scene-loading helpers; the index overload first records progress so that the matching
 * Locker opens on later visits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader{

	public static void LoadSceneByName(string sceneName)
	{
		SceneManager.LoadScene (sceneName);
	}

	public static void LoadScene(int sceneName)
	{
		UpdateLocks ();

		SceneManager.LoadScene (sceneName);
	}

	public static void UpdateLocks()
	{
		// Maps the scene being left to the lock it clears by saving LockID.None's name under that
		// lock's key, e.g. leaving "Cleaning" stores it under Treatment's key; scene names not
		// listed change nothing.
		switch (Application.loadedLevelName) 
		{
		case "Cleaning":
			PlayerPrefs.SetString(LockID.Treatment.ToString (), LockID.None.ToString ());
			break;
		case "Treatment":
			PlayerPrefs.SetString(LockID.Check.ToString (), LockID.None.ToString ());
			break;
		case "Check":
			PlayerPrefs.SetString(LockID.Ballyo.ToString (), LockID.None.ToString ());
			break;
		case "Ball":
			PlayerPrefs.SetString(LockID.CleaningScanneryo.ToString (), LockID.None.ToString ());
			break;
		case "CleaningScanner":
			PlayerPrefs.SetString(LockID.Glassesyo.ToString (), LockID.None.ToString ());
			break;
		case "Glasses":
			PlayerPrefs.SetString(LockID.CleaningScanneryo.ToString (), LockID.None.ToString ());
			break;
		}
	}
}
