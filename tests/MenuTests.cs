/*
 * Covers the menu scenes: the splash (0), the main page (1), level select (2 and 4), and the ad
 * scene (11). The checks go through saved PlayerPrefs, the static flags on DProjectManager,
 * mainPageBtnMove and SoundInit, console output, and the scene that ends up loaded. Several tests
 * run time forward in steps and check each stage of an animation or a delayed load.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFillsTheBarThenOpensTheMainPage()
	{
		Play.Start(0);
		// At 5 seconds the splash is still loaded with the bar 85–95% full; by 5.7 seconds the
		// main page is loaded.
		Host.Run(5);
		Assert.Equal(0, Application.loadedLevel);
		Assert.InRange(Play.Get<Image>("bar").fillAmount, 0.85f, 0.95f);
		Host.Run(0.7f);
		Assert.Equal("MainPage", Application.loadedLevelName);
	}

	[Fact]
	public void MainPageSetsLevelsOnAFirstStartAndLoopsItsDemo()
	{
		Play.Start(1);
		// A first start writes 1 to both level and unlockLevel. The demo's "skinMed" shows at 4.5
		// seconds, is gone at 14.5 with innerLayer back at scale one, and shows again at 18.5.
		Host.Run(4.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
		Assert.NotNull(Play.Find("skinMed"));
		Assert.True(Play.Get<AudioSource>("cotonRub").isPlaying);
		Host.Run(10);
		Assert.Null(Play.Find("skinMed"));
		Assert.Equal(Vector3.one, Play.Find("innerLayer").transform.localScale);
		Host.Run(4);
		Assert.NotNull(Play.Find("skinMed"));

		PlayerPrefs.SetInt("level", 3);
		// A level already saved as 3 is not reset to 1.
		Play.Start(1, false);
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void MainPageButtonsPlayRateSoundAdsAndIap()
	{
		Play.Start(1);
		Host.Run(3);
		TextWriter console = Console.Out, log = new StringWriter();
		// The three buttons write their actions to the console, one per line. Output is captured
		// and the console is restored before the assert, so a failed check does not leave it
		// redirected.
		Console.SetOut(log);
		Play.Click("rate");
		Play.Click("noAds");
		Play.Click("iap");
		Console.SetOut(console);
		Assert.Equal(new[] { "rate", "stop ads", "iap" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));

		// Sound toggles mute: the volume drops to 0 and the button shows "sound off" with
		// itemNumber 4; a second tap restores 1, "sound" and 3.
		Play.Click("sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound off", Play.Get<SpriteRenderer>("sound").sprite.name);
		Assert.Equal(4, Play.Get<tk2dButton>("sound").itemNumber);
		Play.Click("sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sound", Play.Get<SpriteRenderer>("sound").sprite.name);
		Assert.Equal(3, Play.Get<tk2dButton>("sound").itemNumber);

		Play.Click("play");
		Assert.True(Play.Get<AudioSource>("AppSnd").isPlaying && Play.Get<AudioSource>("Sndclick").isPlaying);
		// Any one of Hit_01 to Hit_05 may be playing, so the check accepts any of the five.
		Assert.Contains(Enumerable.Range(1, 5), i => Play.Get<ParticleSystem>("Hit_0" + i).isPlaying);
		Host.Run(0.6f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MenuItemsComeInAndTheFlagSendsThemBackOrHidesThem()
	{
		Play.Start(1);
		Host.Run(1);
		GameObject play = Play.Find("play");
		// Menu items jump in. After 1 second play is still above its landing point; at 2.2 seconds
		// it sits at (0, -1.5) and rate at x -1.8.
		Assert.True(play.transform.position.y > -1.5f, "mid-jump, above where it lands");
		Host.Run(1.2f);
		Assert.Equal(new Vector3(0, -1.5f, 0), play.transform.position);
		Assert.Equal(-1.8f, Play.X("rate"), 3);
		Assert.True(Play.Get<AudioSource>("moveclick").isPlaying);

		// Setting the static flag makes the next frame remove the side buttons, and 1.5 seconds
		// later play has gone out to x -5.
		mainPageBtnMove.b_movingItem = true;
		Host.Frame();
		Assert.All(new[] { "rate", "sound", "noAds", "iap" }, name => Assert.Null(Play.Find(name)));
		Host.Run(1.5f);
		Assert.Equal(-5, Play.X("play"), 3);
	}

	[Fact]
	public void PickingALevelSwapsThePreviewMarksItsLockAndBlocksTaps()
	{
		Play.Start(2);
		PlayerPrefs.SetInt("unlockLevel", 1);
		// unlockLevel is 1, so level 3 is locked. While the preview swaps, both btn1 and item_1
		// take no taps.
		Play.Click("btn3");
		Assert.False(Play.Get<tk2dButton>("btn1").enabled || Play.Get<tk2dButton>("item_1").enabled);
		Host.Run(1.1f);
		GameObject item = Play.Find("item_1");
		Assert.Equal("itm_3", item.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(item.transform.GetChild(0).gameObject.activeSelf);
		// After 1.1 seconds the preview shows itm_3 with its lock child and a disabled button.
		// btn3 stays disabled and marked as picked, and btn1 is enabled again.
		Assert.False(item.GetComponent<tk2dButton>().enabled);
		Assert.False(Play.Get<tk2dButton>("btn3").enabled);
		Assert.True(Play.Get<tk2dButton>("btn1").enabled);
		Assert.True(Play.Find("btn3").transform.GetChild(0).gameObject.activeSelf);

		// With RemoveAds set, picking level 5 shows it unlocked and playable as item 5, even
		// though unlockLevel is still 1.
		PlayerPrefs.SetInt("RemoveAds", 1);
		Play.Click("btn5");
		Host.Run(1.1f);
		Assert.False(item.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(item.GetComponent<tk2dButton>().enabled);
		Assert.Equal(5, item.GetComponent<tk2dButton>().itemNumber);
	}

	[Fact]
	public void PlayingALevelLoadsItOrGoesThroughTheAdScene()
	{
		Play.Start(2);
		Play.Click("item_1");
		Host.Run(0.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal("Level_1", Application.loadedLevelName);

		PlayerPrefs.SetInt("unlockLevel", 5);
		// From scene 4, starting level 5 goes through scene 11 first. The loop steps frames until
		// scene 4 is left, and one more frame then sets loadSceneNumber to 9 and lands on Level_5.
		DProjectManager.loadSceneNumber = 0;
		Play.Start(4, false);
		Play.Click("btn5");
		Host.Run(1.1f);
		Play.Click("item_1");
		while (Application.loadedLevel == 4) Host.Frame();
		Assert.Equal(11, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(9, DProjectManager.loadSceneNumber);
		Assert.Equal("Level_5", Application.loadedLevelName);
	}

	[Fact]
	public void HomeReturnsToTheMainPage()
	{
		Play.Start(2);
		Play.Click("home");
		Host.Run(0.6f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MusicStartsOnceCarriesAcrossScenesAndALevelEndsIt()
	{
		// Reset so that the main page starts the looping GamePlayM music here.
		SoundInit.AudioBegin = false;
		Play.Start(1);
		AudioSource music = Play.Get<AudioSource>("GamePlayM");
		Assert.True(music.isPlaying && music.loop);
		foreach (int scene in new[] { 2, 1 })
		{
			Application.LoadLevel(scene);
			Host.Frame();
			// The same AudioSource object survives loads of scenes 2 and 1.
			Assert.Same(music, Play.Get<AudioSource>("GamePlayM"));
		}
		// Entering a level (scene 10) destroys the menu music, clears AudioBegin, and plays the
		// level's own "music".
		Application.LoadLevel(10);
		Host.Frame();
		Assert.Null(Play.Find("GamePlayM"));
		Assert.False(SoundInit.AudioBegin);
		Assert.True(Play.Get<AudioSource>("music").isPlaying);

		// Scene 40 is registered with a BgSoundScript object, which is still found after scene 1
		// loads.
		Host.Scene(40, "kept", () => new GameObject("bgSound").AddComponent<BgSoundScript>());
		Application.LoadLevel(40);
		Host.Frame();
		Application.LoadLevel(1);
		Host.Frame();
		Assert.NotNull(Play.Find("bgSound"));
	}
}
