/*
 * Plays the sixth level, which is scene 10, through its tool sequence: syringe, then ice, then
 * spray, then the "next" button, which both saves unlock progress and loads scene 4. SyringeStep
 * replays the opening so that later tests start at the ice. Escape handling is checked both inside
 * this level and on the main page, through the static flags on CCAppController.
 */
using UnityEngine;
using Xunit;

public class Level6Tests
{
	// Drags the syringe to its place, taps it and waits for the ice to come.
	static void SyringeStep()
	{
		// Runs 0.6 + 8.7 = 9.3 seconds in all, which covers the 8.7 seconds after the tap that the
		// first test needs before the ice is draggable.
		Play.Start(10);
		Play.DragTo("injection_tool1", -0.66f, 0.97f);
		Host.Run(0.6f);
		Play.Click("injection_tool1");
		Host.Run(8.7f);
	}

	[Fact]
	public void SyringeDroppedThenTappedSucksAndBringsTheIce()
	{
		Play.Start(10);
		Assert.Equal("body", Play.Get<SpriteRenderer>("bg").sprite.name);
		Assert.Equal("close eyes", Play.Get<SpriteRenderer>("close eyes").sprite.name);
		Assert.False(Play.Get<BoxCollider>("ice_tool").enabled);
		Play.DragTo("injection_tool1", -0.66f, 0.97f);
		// The Drag component is gone once the syringe sits in its place, so it can no longer be
		// moved.
		Assert.Null(Play.Get<Drag>("injection_tool1"));
		Assert.Equal(new Vector3(-0.66f, 0.97f, 0), Play.Find("injection_tool1").transform.position);
		Host.Run(0.6f);
		Assert.True(Play.Get<tk2dButton>("injection_tool1").enabled && Play.Get<SpriteRenderer>("hand2").enabled);

		Play.Click("injection_tool1");
		Assert.False(Play.Get<tk2dButton>("injection_tool1").enabled);
		// Halfway through the suck, the filling sound plays and the plunger "push1" has moved
		// below its parent's origin.
		Host.Run(2.5f);
		Assert.True(Play.Get<AudioSource>("injectionfilling1").isPlaying);
		Assert.True(Play.Find("push1").transform.localPosition.y < 0);
		// At 2.5 + 6.2 = 8.7 seconds after the tap, the swelling has shrunk to a scale of 0.3, the
		// syringe is full, and the ice has its sprite, its Drag, its collider and its held child.
		Host.Run(6.2f);
		Assert.Equal(0.3f, Play.Find("SuckItem").transform.localScale.x, 3);
		Assert.Equal(1, Play.Find("injection medicine1").transform.localScale.y, 3);
		GameObject ice = Play.Find("ice_tool");
		Assert.Equal("ice icon and tool", ice.GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotNull(ice.GetComponent<Drag>());
		Assert.True(ice.GetComponent<BoxCollider>().enabled && ice.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void IceRubbedOverTheSwellingFadesItThenTheSprayAndNextCome()
	{
		SyringeStep();
		Play.Rub("ice_tool", 0.2f, 0.6f, 23);
		// Twenty-three rubs drive the swelling's alpha below zero, and the ice loses its Drag.
		Assert.True(Play.Get<SpriteRenderer>("SuckItem").color.a < 0);
		Assert.Null(Play.Get<Drag>("ice_tool"));
		Host.Run(3.8f);
		GameObject spray = Play.Find("sprayTool");
		Assert.Equal("spray icon", spray.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(spray.transform.GetChild(1).gameObject.activeSelf && spray.transform.GetChild(3).gameObject.activeSelf);
		Assert.Equal(2.88f, Play.X("next"), 3);

		Host.Press(spray.transform.position);
		Assert.True(Play.Get<AudioSource>("sprySnd").isPlaying && Play.Get<ParticleSystem>("spryPart").isPlaying);
		Host.Release();
		// The spray's sound and particles last only as long as the press is held.
		Assert.False(Play.Get<AudioSource>("sprySnd").isPlaying || Play.Get<ParticleSystem>("spryPart").isPlaying);
	}

	[Fact]
	public void NextUnlocksTheFollowingLevelOnlyFromTheHighestOpenOneBelowTen()
	{
		// Each case is the saved level, the button pressed, and the unlockLevel expected
		// afterwards. At 3, next raises it to 4; at 10 it stays 10; back leaves 2 unchanged. Every
		// case loads scene 4.
		foreach (var (level, button, unlocked) in new[] { (3, "next", 4), (10, "next", 10), (2, "back", 2) })
		{
			Host.ClearPrefs();
			PlayerPrefs.SetInt("level", level);
			PlayerPrefs.SetInt("unlockLevel", level);
			Play.Start(10, false);
			// Puts next at x 2.88, the place other tests see it arrive at, so it can be pressed
			// without playing the level through.
			Play.Find("next").transform.position = new Vector3(2.88f, -4.5f, 0);
			Play.Click(button);
			Host.Run(1.1f);
			Assert.Equal(unlocked, PlayerPrefs.GetInt("unlockLevel"));
			Assert.Equal(4, Application.loadedLevel);
		}
	}

	[Fact]
	public void EscapePausesALevelAndPlayResumesButReloadsTheMainPage()
	{
		// Cleared first so that the pause is not skipped by state left over from other tests.
		CCAppController.gameOver = CCAppController.chartBoostShow = false;
		Play.Start(10);
		Host.Run(0.5f);
		Host.Key(KeyCode.Escape);
		Assert.NotNull(Play.Find("pause"));
		Assert.Equal(0, Time.timeScale);
		float angle = Play.Find("ind").transform.eulerAngles.z;
		Host.Run(1);
		// With timeScale at 0, the "ind" rotation does not change across a second of play.
		Assert.Equal(angle, Play.Find("ind").transform.eulerAngles.z);
		Play.Click("play");
		Assert.Null(Play.Find("pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(CCAppController.backScreen);
		Host.Run(0.1f);
		Assert.NotEqual(angle, Play.Find("ind").transform.eulerAngles.z);

		Play.Start(1);
		GameObject page = Play.Find("MainPage");
		// On the main page, Escape sets the main-menu flag and reloads the page as a new object,
		// without pausing.
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(CCAppController.chartBoostMainMenu);
		Assert.NotSame(page, Play.Find("MainPage"));
		Assert.Equal(1, Time.timeScale);
	}
}
