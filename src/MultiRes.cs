/*
 * Sets up each scene from its current value. Awake keeps the screen awake and fixes the camera
 * aspect. When current is 1, it also resets CCAppController's static game state. Update handles
 * Escape: other scenes pause by showing "off" and stopping time, while the current-1 scene sets
 * chartBoostMainMenu and loads build index 1.
 */
using UnityEngine;

public class MultiRes : MonoBehaviour {
public int current;
public GameObject off;
void Awake () {
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (current == 1) {	
				CCAppController.gameOver = false;

				CCAppController.Bscore = 0;
				CCAppController.Cscore = 0;
				CCAppController.Fscore = 0;
				CCAppController.Escore = 0;
				CCAppController.Dscore = 0;

				CCAppController.Bend = -6.0f;
				CCAppController.Btilting = true;
				CCAppController.Bletstart = false;
				CCAppController.Bchalbhai = false;

				CCAppController.Ctimeover = false;
				CCAppController.Cbombing = false;

				CCAppController.Dmissed = 0;
				CCAppController.Dgameover = false;
				CCAppController.Dfruitdestroy = true;

				CCAppController.Ejellylength = 0;
				CCAppController.Etimeover = false;

				CCAppController.FnoOfGames = 0;
				CCAppController.Ftimeover = false;

				CCAppController.scene = 3;

				CCAppController.animAt = 0;

				CCAppController.backScreen = false;
		}
		// 0.5625 equals 9 / 16, which forces a 9:16 aspect whatever the screen shape.
		Camera.main.aspect = 0.5625f;
}

void Start () {
	}
	
	void Update () {
		if(!CCAppController.chartBoostShow){	
			// GetKey is true on every frame the key is held, not only on the first press.
			if(!CCAppController.gameOver && (Input.GetKey(KeyCode.Escape))) {
					if(current != 1){
						off.SetActive(true);
						// A time scale of 0 freezes time-based movement while the back screen is
						// shown.
						Time.timeScale = 0;
						CCAppController.backScreen = true;
					}
					else{
							CCAppController.chartBoostMainMenu = true;
							Application.LoadLevel(1);
					}
			}
		}
	}
}
