// Plain stand-in for the ad scene's manager (scene 11): no ad is shown; it loads loadSceneNumber,
// as the game does once the video has ended.
using UnityEngine;

public class DProjectManager : MonoBehaviour
{
	public static int loadSceneNumber;

	void Start()
	{
		Application.LoadLevel(loadSceneNumber);
	}
}
