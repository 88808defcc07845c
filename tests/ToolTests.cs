/*
 * Tests the tool scripts of the levels in one shared scene 50. Level builds the hint hands, "ind",
 * the sounds, the particles and an off-screen "next", then lets each test place its own tools.
 * Tool gives each draggable a 1 × 1 drop box held in dragValuesContainer, together with its snap
 * point, a stage flag, a value and a held sprite. A drop inside the box snaps the tool there and
 * hands control to the next step, often by enabling a collider, a tk2dButton, a hint or the next
 * tool. Each test follows one chain of steps in time.
 */
using System;
using UnityEngine;
using Xunit;

public class ToolTests
{
	static GameObject Obj(string name, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<SpriteRenderer>();
		go.SetActive(active);
		return go;
	}

	// A tool with its box around (bx, by), where it snaps, and a held sprite as child 0.
	static GameObject Tool(string name, float x, float y, float bx, float by, bool drag = true, bool stageOne = false, int value = 0)
	{
		GameObject tool = Obj(name, x, y);
		// drag false leaves the collider off and adds no Drag, so the tool stays inactive until a
		// script enables it.
		tool.AddComponent<BoxCollider>().enabled = drag;
		dragValuesContainer box = tool.AddComponent<dragValuesContainer>();
		// The box spans 0.5 on each side of (bx, by). For needleTool at (1, 2) that is x from 0.5
		// to 1.5 and y from 1.5 to 2.5.
		box.setBox(bx - 0.5f, bx + 0.5f, by - 0.5f, by + 0.5f);
		box.pos = new Vector3(bx, by, 0);
		// rect2cont marks a tool that has a first stage. Its scripts clear it once that stage
		// ends.
		box.rect2cont = stageOne;
		// i_val carries a number the tests later find on the tool: a sorting order of 5 or 9, or
		// an angle of 30 or 90.
		box.i_val = value;
		Obj(name + " held").transform.parent = tool.transform;
		if (drag) tool.AddComponent<Drag>();
		return tool;
	}

	static T With<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>
	/// A disabled button, so a test can see the step that enables it.
	/// </summary>
	static tk2dButton Off(GameObject go) { tk2dButton button = go.AddComponent<tk2dButton>(); button.enabled = false; return button; }

	// A level of the tools of the other levels: the hints, the sounds and particles they use, and the
	// objects that the test places.
	static void Level(Action place)
	{
		Host.Scene(50, "tools", () =>
		{
			foreach (string name in new[] { "hand", "hand1", "hand2", "ind" }) Obj(name);
			foreach (string name in new[] { "rub", "bandsnd", "bandageSnd", "acheivement", "AppSnd", "Sndclick", "effclick", "moveclick" }) With<AudioSource>(Obj(name));
			foreach (string name in Play.Particles) With<ParticleSystem>(Obj(name));
			// next starts at x 5; a finished step slides it in to 2.88.
			Obj("next", 5, -4.5f);
			place();
		});
		Play.Start(50);
	}

	static bool Shown(string name) { return Play.Get<SpriteRenderer>(name).enabled; }

	[Fact]
	public void NeedleHintsThenDropsInItsBoxAndShowsTheNextItem()
	{
		Level(() =>
		{
			needleWork needle = With<needleWork>(Tool("needleTool", 0, -4, 1, 2, false));
			needle.nextItem = Obj("bottleTool", 2, -4, false);
			needle.currnt_item = Obj("current");
			needle.ind_pos_rect_1 = new Vector3(1, 2, 0);
			needle.ind_initialPos = new Vector3(0, -4, 0);
		});
		// needleWork hides currnt_item at start. After 0.4 seconds it shows the hand hint, enables
		// the collider and adds a Drag.
		Assert.Null(Play.Find("current"));
		Assert.False(Play.Get<BoxCollider>("needleTool").enabled);
		Host.Run(0.4f);
		Assert.True(Shown("hand") && Play.Get<BoxCollider>("needleTool").enabled);
		Assert.NotNull(Play.Get<Drag>("needleTool"));
		Play.DragTo("needleTool", 1, 2);
		Assert.Equal(new Vector3(1, 2, 0), Play.Find("needleTool").transform.position);
		Assert.NotNull(Play.Find("bottleTool"));
	}

	[Fact]
	public void CottonMedicineInTwoStagesThenCottonThenBandageEndTheLevel()
	{
		Level(() =>
		{
			Tool("CotMedtool", -2, -4, 0, -2, true, true, 5);
			cottonMediLayerWork layer = With<cottonMediLayerWork>(Obj("CottonMedTool"));
			layer.Gx = -0.5f; layer.Lx = 0.5f; layer.Gy = 1.5f; layer.Ly = 2.5f;
			Obj("cotton-medicine", 0, 2).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			layer.nextTool = Tool("coton_Tool", 2, -4, 0, 2, false);
			With<CottonMedRemWork>(layer.nextTool).nextTool = Tool("bandage", -2, 4, 0, 0, false, false, 90);
		});
		// A first-stage drop at (0, -2) sets sortingOrder to i_val 5 and turns the collider off
		// while the bottle tips towards 145 degrees.
		Play.DragTo("CotMedtool", 0, -2);
		GameObject tool = Play.Find("CotMedtool");
		Assert.Equal(5, tool.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.False(tool.GetComponent<BoxCollider>().enabled);
		Host.Run(0.9f);
		Assert.True(tool.transform.eulerAngles.z > 130, "tipped towards 145");
		Host.Run(0.8f);
		// By 1.7 seconds the first stage is over: rect2cont is false, the collider is back and the
		// hand points on.
		Assert.False(tool.GetComponent<dragValuesContainer>().rect2cont);
		Assert.True(tool.GetComponent<BoxCollider>().enabled && Shown("hand"));

		// The layer box Gx..Lx, Gy..Ly spans (-0.5..0.5, 1.5..2.5) around the medicine at (0, 2).
		// Thirty rubs push alpha above 1, and 1.6 seconds later the tool has left and coton_Tool
		// is enabled.
		Play.Rub("CotMedtool", 0, 2, 30);
		Assert.True(Play.Get<SpriteRenderer>("cotton-medicine").color.a > 1);
		Host.Run(1.6f);
		Assert.True(Play.X("CotMedtool") > 5);
		Assert.True(Play.Get<BoxCollider>("coton_Tool").enabled);

		// Thirty-one cotton rubs take alpha below 0 and leave the cotton snapped at (0, 2).
		Play.Rub("coton_Tool", 0, 2, 31);
		Assert.True(Play.Get<SpriteRenderer>("cotton-medicine").color.a < 0);
		Assert.Equal(new Vector3(0, 2, 0), Play.Find("coton_Tool").transform.position);
		Host.Run(1.7f);
		Assert.True(Play.X("coton_Tool") > 5);
		// The bandage drop ends the level. It plays the achievement sound and Scene_Complete,
		// turns the bandage to its i_val of 90 and brings next in.
		Play.DragTo("bandage", 0, 0);
		Assert.True(Play.Get<AudioSource>("acheivement").isPlaying && Play.Get<ParticleSystem>("Scene_Complete").isPlaying);
		Host.Run(1.1f);
		Assert.Equal(90, Play.Find("bandage").transform.eulerAngles.z, 1);
		Assert.Equal(2.88f, Play.X("next"), 3);
	}

	[Fact]
	public void BloodSampleBandThenBottleOnTheNeedleThenStripThenTray()
	{
		Level(() =>
		{
			Obj("straight hand", -1, 2);
			Obj("dr_hand", -1, -1);
			With<Level_2>(Obj("Level_2"));
			Off(Tool("bandTool", -2, -4, -1, 2));
			Off(Obj("needleTool", 1, 2));
			GameObject bottle = Tool("bottleTool", 2, -4, 1, 2.5f, true, true);
			bottle.GetComponent<SpriteRenderer>().sortingOrder = 5;
			BottleWork work = With<BottleWork>(bottle);
			work.Gx = -1.5f; work.Lx = -0.5f; work.Gy = -1.5f; work.Ly = -0.5f; work.pos = new Vector3(-2, -3, 0);
			Tool("strip", -2, 4, 1, 2.5f);
		});
		Play.DragTo("bandTool", -1, 2);
		// Each drop parents the tool to what it was dropped on: the band to the straight hand,
		// then the bottle to the needle, then the strip to the bottle.
		Assert.Same(Play.Find("straight hand").transform, Play.Find("bandTool").transform.parent);
		Assert.True(Play.Get<AudioSource>("bandsnd").isPlaying);
		Host.Run(0.6f);
		Assert.True(Play.Get<tk2dButton>("bandTool").enabled && Shown("hand2"));

		Play.DragTo("bottleTool", 1, 2.5f);
		Assert.Same(Play.Find("needleTool").transform, Play.Find("bottleTool").transform.parent);
		Assert.True(Play.Get<tk2dButton>("needleTool").enabled);
		// Switched off again so that the enabling at the end of the test is a fresh one.
		Play.Get<tk2dButton>("needleTool").enabled = false;

		Play.DragTo("strip", 1, 2.5f);
		Assert.Same(Play.Find("bottleTool").transform, Play.Find("strip").transform.parent);
		Host.Run(0.7f);
		// Within 0.7 seconds of the strip drop, the bottle leaves its first stage and can be
		// dragged again.
		Assert.False(Play.Get<dragValuesContainer>("bottleTool").rect2cont);
		Assert.True(Play.Get<BoxCollider>("bottleTool").enabled);

		// BottleWork's second box (-1.5..-0.5, -1.5..-0.5) is centred on (-1, -1), where dr_hand
		// is.
		Play.DragTo("bottleTool", -1, -1);
		Assert.Same(Play.Find("dr_hand").transform, Play.Find("bottleTool").transform.parent);
		Host.Run(1.6f);
		// After 1.6 seconds the hand and the bottle have both gone past x 5, and the needle's
		// button and hand1 point to the next step.
		Assert.True(Play.X("dr_hand") > 5 && Play.X("bottleTool") > 5);
		Assert.True(Play.Get<tk2dButton>("needleTool").enabled && Shown("hand1"));
	}

	[Fact]
	public void SyringeCheckToolTestBottleDripAndSugarEachHandOnToTheirStep()
	{
		Level(() =>
		{
			Off(Tool("injection_toolWork", -2, -4, -1.5f, 3, true, true, 30));
			Obj("injection_bottle", -1.5f, 4);
			With<InjuctionWorking>(Obj("Inju_tool"));
			GameObject check = Tool("stethoscope", 0, -4, 0, 3);
			check.tag = "CheckTools";
			CheckUpSceme scene = With<CheckUpSceme>(Obj("CheckUpScene"));
			scene.ind_poss_to = new[] { new Vector3(0, 3, 0) };
			scene.tools = new[] { check };
			Tool("bottle_Test", 2, -4, 1.5f, 3, true, false, 7);
			With<bloodTest>(Obj("bloodTest")).blood = Obj("blood");
			Play.Find("blood").transform.localScale = Vector3.zero;
			Obj("needleTool", 1, -1);
			With<DripToolWorkimg>(Tool("drip_tool", -2, -1.5f, 1, -1, true, false, 9)).nextItem = Obj("drip bag", 0, 0, false);
			Tool("Shuger_needle", 2, -1.5f, 0, 0.5f);
			Tool("shuger_machine", 0, -2.5f, 0, 0.5f, false);
			Level_4 sugar = With<Level_4>(Obj("Level_4"));
			sugar.blood = Obj("drop", 0, 0, false);
			sugar.reading = Obj("reading", 0, 0, false);
		});
		// Holding the syringe tilts the bottle to -38 degrees within 0.6 seconds. Releasing over
		// (-1.5, 3) raises the bottle's sortingOrder to 22.
		Host.Press(Play.Find("injection_toolWork").transform.position);
		Host.Run(0.6f);
		Assert.Equal(-38, Play.Find("injection_bottle").transform.eulerAngles.z, 1);
		Host.Move(new Vector3(-1.5f, 3, 0));
		Host.Release();
		Assert.Equal(22, Play.Get<SpriteRenderer>("injection_bottle").sortingOrder);
		Host.Run(1.1f);
		// 1.1 seconds later the syringe stands at its i_val of 30 and its button waits for a tap.
		Assert.Equal(30, Play.Find("injection_toolWork").transform.eulerAngles.z, 1);
		Assert.True(Play.Get<tk2dButton>("injection_toolWork").enabled && Shown("hand2"));

		// The stethoscope is tagged CheckTools and listed in the CheckUpSceme. Dropping it saves
		// item 0 and disables it, and next arrives 3.2 seconds later.
		Play.DragTo("stethoscope", 0, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("item"));
		Assert.False(Play.Get<BoxCollider>("stethoscope").enabled);
		Host.Run(3.2f);
		Assert.Equal(2.88f, Play.X("next"), 3);

		Play.DragTo("bottle_Test", 1.5f, 3);
		// The test-bottle drop moves hand1 to (2.98, -3.99) at once. The blood grows to full scale
		// in 2.1 seconds.
		Assert.Equal(new Vector2(2.98f, -3.99f), (Vector2)Play.Find("hand1").transform.position);
		Host.Run(2.1f);
		Assert.Equal(Vector3.one, Play.Find("blood").transform.localScale);
		Assert.True(Shown("hand1"));

		Play.DragTo("drip_tool", 1, -1);
		Assert.Same(Play.Find("needleTool").transform, Play.Find("drip_tool").transform.parent);
		// The drip attaches to needleTool, and its held sprite takes i_val 9 as its sortingOrder.
		Assert.Equal(9, Play.Get<SpriteRenderer>("drip_tool held").sortingOrder);
		Host.Run(1.1f);
		Assert.NotNull(Play.Find("drip bag"));

		// The sugar needle and the machine share the box at (0, 0.5). The drop is shown at 0.6
		// seconds. By 1.7 the needle has left and the machine is enabled, and a machine drop shows
		// the reading.
		Play.DragTo("Shuger_needle", 0, 0.5f);
		Host.Run(0.6f);
		Assert.NotNull(Play.Find("drop"));
		Host.Run(1.1f);
		Assert.True(Play.X("Shuger_needle") > 5 && Play.Get<BoxCollider>("shuger_machine").enabled);
		Play.DragTo("shuger_machine", 0, 0.5f);
		Assert.NotNull(Play.Find("reading"));
	}

	[Fact]
	public void DropOutsideTheBoxSnapsBackOnReleaseAndTheEventsReachTheirListeners()
	{
		Level(() => Tool("needleTool", 0, -4, 1, 2));
		Drag drag = Play.Get<Drag>("needleTool");
		int down = 0, moved = 0, up = 0;
		drag.ActionDownEvent += () => down++;
		drag.ActionMoveEvent += () => moved++;
		drag.ActionUpEvent += () => up++;
		// Pressing shows the held sprite and the "ind" hint.
		Host.Press(new Vector3(0, -4, 0));
		Assert.True(Play.Find("needleTool").transform.GetChild(0).gameObject.activeSelf && Shown("ind"));
		Host.Move(new Vector3(-1, 0, 0));
		Assert.Equal(-1, Play.X("needleTool"), 3);
		// (-1, 0) is outside the box (0.5..1.5, 1.5..2.5), so the release snaps the needle back to
		// (0, -4), hides both sprites and plays effclick.
		Host.Release();
		Assert.Equal(new Vector3(0, -4, 0), Play.Find("needleTool").transform.position);
		Assert.False(Play.Find("needleTool").transform.GetChild(0).gameObject.activeSelf || Shown("ind"));
		Assert.True(Play.Get<AudioSource>("effclick").isPlaying);
		// One press and one release fire once each. The single Host.Move produces ten move events.
		Assert.Equal((1, 10, 1), (down, moved, up));
	}
}
