/*
 * Builds small scenes from single components, registered with Host.Scene, and checks each piece
 * alone. The pieces are the scene locker, the delayed scene loader SS, the textEnable counter, the
 * obj_SetAlpha fade, and the static MyParticles helpers. Unlock state travels through PlayerPrefs,
 * so some tests clear prefs between starts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
	static GameObject Obj(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Objects made inactive here, such as the popup and the video icon, are not found by
		// Play.Find until the code under test shows them.
		go.SetActive(active);
		return go;
	}

	[Fact]
	public void LocksOpenWhenTheSceneBeforeIsFinishedOrAdsAreRemoved()
	{
		Host.Scene(30, "Treatment", () =>
		{
			GameObject button = Obj("button");
			button.AddComponent<BoxCollider2D>();
			button.AddComponent<Button>();
			Locker locker = Obj("lock").AddComponent<Locker>();
			locker.transform.parent = button.transform;
			locker.lockID = LockID.Check;
			locker.unlockPopUp = Obj("popup", false);
			locker.scroller = Obj("scroller");
			locker.scroller.AddComponent<ScrollRect>();
			locker.hasVideo = true;
			locker.videoIcon = Obj("video", false);
		});
		Play.Start(30);
		// With the lock in place, the parent's collider and Button are both off.
		Assert.False(Play.Get<BoxCollider2D>("button").enabled || Play.Get<Button>("button").enabled);
		Locker lockMark = Play.Get<Locker>("lock");
		lockMark.UnlockDialogueBox();
		Assert.NotNull(Play.Find("popup"));
		// The open popup turns off scrolling, and closing it turns scrolling back on.
		Assert.False(Play.Get<ScrollRect>("scroller").enabled);
		lockMark.CloseUnlockDialogueBox();
		Assert.Null(Play.Find("popup"));
		Assert.True(Play.Get<ScrollRect>("scroller").enabled);

		// After loading scene 30 through SceneLoader, the "Check" pref reads "None". The button
		// then works, the video icon shows, and the lock object is gone.
		SceneLoader.LoadScene(30);
		Host.Frame();
		Assert.Equal("None", PlayerPrefs.GetString("Check"));
		Assert.True(Play.Get<BoxCollider2D>("button").enabled && Play.Get<Button>("button").enabled);
		Assert.NotNull(Play.Find("video"));
		Assert.Null(Play.Find("lock"));

		Host.ClearPrefs();
		PlayerPrefs.SetInt("RemoveAds", 1);
		// RemoveAds alone, with all other prefs cleared, also opens the lock.
		Play.Start(30, false);
		Assert.True(Play.Get<BoxCollider2D>("button").enabled);
	}

	[Fact]
	public void DelayedLoadShowsParticlesThenLoadsOrSendsLockedScenesToTheMainScene()
	{
		Host.Scene(31, "loader", () =>
		{
			SS loader = Obj("loader").AddComponent<SS>();
			loader.delayToLoad = 1;
			loader.particles = Obj("particles", false);
		});
		Play.Start(31);
		Play.Get<SS>("loader").LoadScene("Check");
		Assert.NotNull(Play.Find("particles"));
		// With delayToLoad 1, the particles show at once. The loader scene is still loaded at 0.9
		// seconds, and "Check" is loaded by 1.1.
		Host.Run(0.9f);
		Assert.Equal("loader", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Check", Application.loadedLevelName);

		Play.Start(31);
		// Asking for "Ball" goes to "CMain Scene" within one frame, without the delay.
		Play.Get<SS>("loader").LoadScene("Ball");
		Host.Frame();
		Assert.Equal("CMain Scene", Application.loadedLevelName);
	}

	[Fact]
	public void CounterCountsDownThenShowsARandomValueBelowItsStart()
	{
		Host.Scene(32, "counter", () =>
		{
			GameObject counter = Obj("counter");
			counter.AddComponent<Text>();
			textEnable count = counter.AddComponent<textEnable>();
			count.startVal = 100;
			count.endVal = 50;
			count.i_wait = 1;
			count.value = "mg ";
		});
		Play.Start(32);
		Host.Run(0.5f);
		Text text = Play.Get<Text>("counter");
		// Substring(3) drops the "mg " prefix. Half a second into counting down from 100, the
		// number is between 88 and 91.
		Assert.InRange(int.Parse(text.text.Substring(3)), 88, 91);
		Host.Run(0.55f);
		// At 1.05 seconds the text is blank. By 1.35 it shows a value from endVal 50 up to 99,
		// below startVal.
		Assert.Equal("", text.text);
		Host.Run(0.3f);
		Assert.InRange(int.Parse(text.text.Substring(3)), 50, 99);
	}

	[Fact]
	public void SpriteFadesInOverTwentyFrames()
	{
		Host.Scene(33, "fade", () => Obj("fade").AddComponent<SpriteRenderer>().gameObject.AddComponent<obj_SetAlpha>());
		Play.Start(33);
		// The first frame gives alpha 0.05, and 19 more steps of 0.05 reach 1.0, for twenty frames
		// in all.
		Assert.Equal(0.05f, Play.Get<SpriteRenderer>("fade").color.a, 3);
		for (int i = 0; i < 19; i++) Host.Frame();
		Assert.True(Play.Get<SpriteRenderer>("fade").color.a >= 0.999f);
	}

	[Fact]
	public void ParticlesPickTheirSystemsAndStopSwitchesThemOff()
	{
		Host.Scene(34, "particles", () => { foreach (string name in Play.Particles) Obj(name).AddComponent<ParticleSystem>(); });
		Play.Start(34);
		MyParticles.SceneCompPaticle();
		Func<string, bool> playing = name => Play.Get<ParticleSystem>(name).isPlaying;
		// Scene completion plays Scene_Complete plus the numbered cmlete and Line_00 systems it
		// picked, and exactly those three.
		Assert.True(playing("Scene_Complete") && playing("cmlete" + MyParticles.completeNumber) && playing("Line_00" + MyParticles.lineNumber));
		Assert.Equal(3, Play.Particles.Count(playing));
		MyParticles.TaskCompletionParticle();
		Assert.True(playing("Hit_0" + MyParticles.hitNumber));
		MyParticles.stopParticl();
		// After stopParticl, five of the named objects can still be found.
		Assert.Equal(5, Play.Particles.Count(name => Play.Find(name) != null));
	}
}
