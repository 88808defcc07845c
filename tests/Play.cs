using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes, or a test's own, and plays them as the player does.</summary>
static class Play
{
	static Play() { Scenes.Register(); }

	// The particle systems that MyParticles finds.
	public static readonly string[] Particles = new[] { "Scene_Complete", "cmlete1", "cmlete2", "Line_001", "Line_002", "Line_003", "Line_004", "Line_005", "Hit_01", "Hit_02", "Hit_03", "Hit_04", "Hit_05" };

	public static void Start(object scene, bool clearPrefs = true)
	{
		if (clearPrefs) Host.ClearPrefs();
		Host.Start(scene);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	public static float X(string name) { return Find(name).transform.position.x; }

	public static void Click(string name) { Host.Press(Find(name).transform.position); Host.Frame(); Host.Release(); }

	public static void DragTo(string name, float x, float y) { Host.Press(Find(name).transform.position); Host.Move(new Vector3(x, y, 0)); Host.Release(); }

	// Holds the mouse at the object and rubs to and fro around the point, ten frames a stroke.
	public static void Rub(string name, float x, float y, int strokes)
	{
		Host.Press(Find(name).transform.position);
		for (int i = 0; i < strokes; i++) Host.Move(new Vector3(x + (i % 2 == 0 ? 0.2f : -0.2f), y, 0));
		Host.Release();
	}
}
