// The scenes that the game loads, built in code (scenes are not written as files): just the objects
// that the scripts find or are wired to, with the components they read.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.Scene(0, "splash", Splash);
		Host.Scene(1, "MainPage", MainPageScene);
		Host.Scene(2, "LevelSelection", LevelSelectionScene);
		Host.Scene(4, "LevelSelection", LevelSelectionScene);
		for (int level = 1; level <= 5; level++) Host.Scene(level + 4, "Level_" + level, null);
		Host.Scene(10, "Level_6", Level6Scene);
		Host.Scene(11, "Ad", () => Obj("DProjectManager").AddComponent<DProjectManager>());
	}

	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, string sprite = null)
	{
		GameObject go = Obj(name, x, y, parent);
		go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
		return go;
	}

	static tk2dButton Button(GameObject go, GameObject target, string message, int item = 0)
	{
		go.AddComponent<BoxCollider>();
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		button.itemNumber = item;
		return button;
	}

	static AudioSource Audio(string name) { return Obj(name).AddComponent<AudioSource>(); }

	static void Sounds()
	{
		foreach (string name in new[] { "AppSnd", "Sndclick", "effclick", "moveclick" }) Audio(name);
		for (int i = 1; i <= 5; i++) Obj("Hit_0" + i).AddComponent<ParticleSystem>();
	}

	static void Splash()
	{
		Sprite("text", 0, 3);
		Sprite("hand 1", -1.5f, 1);
		Sprite("hand 2", 0, 2);
		Sprite("hand 3", 1.5f, 1);
		GameObject bar = Obj("bar", 0, -3);
		bar.AddComponent<Image>();
		Obj("splash").AddComponent<splashScript>().img = bar;
	}

	static void MainPageScene()
	{
		MainPage page = Obj("MainPage").AddComponent<MainPage>();
		page.chartr = Sprite("chartr", -5, 0.5f);
		page.chair = Sprite("chair", 5, -0.5f);
		page.coton = Sprite("coton", -5, 1.5f);
		page.inj = Sprite("inj", 5, 2);
		page.injPush = Sprite("injPush", 0, -2.06f, page.inj);
		page.innerLayer = Sprite("innerLayer", 0, -1, page.inj);
		page.skinMed = Sprite("skinMed", 0.7f, 1.5f);
		page.skinMed.SetActive(false);
		page.cotonRub = Audio("cotonRub");
		page.injuctionFill = Audio("injuctionFill");
		string[] names = { "play", "rate", "sound", "noAds", "iap" };
		int[] items = { 1, 2, 3, 5, 6 };
		float[] xs = { 0, -1.8f, 0, 1.8f, 2 }, ys = { -1.5f, -3.5f, -3.5f, -3.5f, 4.2f };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject button = Sprite(names[i], i == 0 ? 0 : -5, i == 0 ? -8 : ys[i], null, names[i] == "sound" ? "MainPage/sound" : null);
			Button(button, page.gameObject, "mainBtns", items[i]);
			mainPageBtnMove move = button.AddComponent<mainPageBtnMove>();
			move.waitFr = 0.5f + 0.2f * i;
			move.pos = new Vector3(xs[i], ys[i], 0);
			move.backPos = new Vector3(-5, ys[i], 0);
			move.delay = i == 0 ? 0.2f : 0;
			move.b_jump = i == 0;
			move.b_soundPlay = true;
		}
		page.sndBtn = GameObject.Find("sound");
		Obj("MultiRes").AddComponent<MultiRes>().current = 1;
		Obj("GamePlayM").AddComponent<SoundInit>().SoundClip = Resources.Load<AudioClip>("Sound/1");
		Sounds();
	}

	static void LevelSelectionScene()
	{
		GameObject selection = Obj("LevelSelection");
		selection.AddComponent<LevelSelection>();
		GameObject scroll = Obj("scroll");
		GameObject item1 = Sprite("item_1", 0, 1.5f, scroll, "LevelSelection/itm_1");
		Button(item1, selection, "loadnewLevel", 1);
		foreach (GameObject item in new[] { item1, Sprite("item_2", 10, 1.5f, scroll, "LevelSelection/itm_1") }) Sprite("lock", 0, 0, item).SetActive(false);
		for (int i = 1; i <= 6; i++)
		{
			GameObject button = Sprite("btn" + i, -1.5f + 1.5f * ((i - 1) % 3), -2.5f - 1.3f * ((i - 1) / 3));
			button.AddComponent<Animator>().enabled = false;
			Button(button, selection, "selectLevel", i);
			Sprite("chosen", 0, 0, button).SetActive(false);
		}
		Button(Sprite("home", -2.2f, 4.3f), selection, "goToHome");
		Sounds();
	}

	static void Level6Scene()
	{
		GameObject levelObject = Obj("Level_6");
		Level_6 level = levelObject.AddComponent<Level_6>();
		levelObject.AddComponent<nextBtnWork>();
		Sprite("bg");
		Sprite("close eyes", 0, 1.2f);
		Sprite("ind", -0.66f, 0.97f).GetComponent<SpriteRenderer>().enabled = false;
		Sprite("hand", -1.61f, -3.54f);
		Sprite("hand2").GetComponent<SpriteRenderer>().enabled = false;
		Sprite("SuckItem", 0.2f, 0.6f);

		// The syringe is dropped on its target by ind, then tapped; its button is off until then.
		level.Injunction = Sprite("injection_tool1", -1.61f, -3.54f);
		Box(level.Injunction, -1.2f, -0.1f, 0.4f, 1.5f, new Vector3(-0.66f, 0.97f, 0), -20);
		level.Injunction.AddComponent<Drag>();
		Button(level.Injunction, levelObject, "injunctionSuckWork").enabled = false;
		Sprite("push1", 0.03f, 0, level.Injunction);
		Sprite("injection medicine1", 0, -0.5f, level.Injunction).transform.localScale = new Vector3(1, 0, 1);

		// The ice is rubbed over SuckItem.
		level.ice = Sprite("ice_tool", 0.99f, -4.3f);
		level.ice.AddComponent<BoxCollider>();
		Box(level.ice, -0.6f, 1.0f, -0.2f, 1.4f, Vector3.zero, 0);
		Sprite("ice mark", 0, 0, level.ice).SetActive(false);

		GameObject spray = Sprite("sprayTool", 2.2f, -3.3f);
		spray.AddComponent<BoxCollider>();
		Box(spray, 0, 0, 0, 0, Vector3.zero, 0);
		for (int i = 0; i < 4; i++) Sprite("spray part " + i, 0, 0.3f, spray).SetActive(i % 2 == 0);

		foreach (string name in new[] { "injectionfilling1", "nextOBJ", "rub", "sprySnd" }) Audio(name);
		Obj("spryPart", 0.69f, 0.36f).AddComponent<ParticleSystem>();
		Button(Sprite("next", 5, -4.5f), levelObject, "next_btn");
		Button(Sprite("back", -2.3f, -4.5f), levelObject, "goBack");

		GameObject pause = Sprite("pause", 0, 2.5f);
		ToPlay play = Sprite("play", 0, 0, pause).AddComponent<ToPlay>();
		play.gameObject.AddComponent<BoxCollider2D>();
		play.parent = pause;
		pause.SetActive(false);
		Obj("MultiRes").AddComponent<MultiRes>().off = pause;
		Obj("Audio").AddComponent<Audio>();
		Audio("music").gameObject.AddComponent<MusicOn>();
		Sounds();
	}

	static void Box(GameObject tool, float gx, float lx, float gy, float ly, Vector3 pos, int value)
	{
		dragValuesContainer box = tool.AddComponent<dragValuesContainer>();
		box.setBox(gx, lx, gy, ly);
		box.pos = pos;
		box.i_val = value;
	}
}
