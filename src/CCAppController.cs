using UnityEngine;

/// <summary>
/// Game-wide state shared by the menu, pause and music scripts. Sound and music are on at the
/// first start.
/// </summary>
public class CCAppController {
	public static bool music = true;
	public static bool IsMusick = true;
	public static bool volume = true;
	public static bool backScreen, gameOver, chartBoostShow, chartBoostMainMenu;
	public static int Bscore, Cscore, Dscore, Escore, Fscore, Dmissed, Ejellylength, FnoOfGames, scene, animAt;
	public static float Bend;
	public static bool Btilting, Bletstart, Bchalbhai, Ctimeover, Cbombing, Dgameover, Dfruitdestroy, Etimeover, Ftimeover;
}
