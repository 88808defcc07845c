// Stand-in for the rest of Unity's API that the game's scripts call (UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement): vectors, time, input, camera, scenes, PlayerPrefs, Resources,
// sprites, sound, particles, colliders and UI state. Nothing is drawn or heard; state is kept.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		/// <summary>
		/// Exact comparison of all three components; Unity's == on Vector3 also counts vectors that
		/// differ by a tiny amount as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mouse; } }
		/// <summary>
		/// Only button 0 can ever report a press here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.buttonDown; }
		public static bool GetKey(KeyCode key) { return Host.key == key; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 540 by 960 here, while Unity's width and height report the size of the actual
		/// display.
		/// </summary>
		public const int width = 540, height = 960;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Cursor { public static bool visible = true; }

	/// <summary>The one orthographic camera, size 5, at the origin.</summary>
	public sealed class Camera
	{
		public static Camera main { get; } = new Camera();
		public float aspect = (float)Screen.width / Screen.height;
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (p.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3((p.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, (p.y / (2 * orthographicSize) + 0.5f) * Screen.height, 0);
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Host.pending = index; }
		public static void LoadLevel(string name) { Host.pending = name; }
		public static int loadedLevel { get { return Host.loadedIndex; } }
		public static string loadedLevelName { get { return Host.loadedName; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only and are never written to disk, unlike Unity, which keeps
		/// them between runs.
		/// </summary>
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	/// <summary>Loads Resources/PATH.png as a Sprite and Resources/PATH.wav as an AudioClip, beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type type)
		{
			bool sprite = type == typeof(Sprite);
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + (sprite ? ".png" : ".wav")))) return null;
			Object o = sprite ? new Sprite() : new AudioClip();
			o.name = Path.GetFileName(path);
			return o;
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, even without a clip or loop, while Unity
		/// clears it when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener { public static float volume = 1; }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour { }

	/// <summary>A box centred on its object, size times the object's scale; the base of both colliders here.</summary>
	public class Box : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Contains(Vector3 p)
		{
			Vector3 c = transform.position, s = transform.localScale;
			// Ignores rotation and collider offset, both of which Unity's colliders take into
			// account.
			return Math.Abs(p.x - c.x) <= size.x * Math.Abs(s.x) / 2 && Math.Abs(p.y - c.y) <= size.y * Math.Abs(s.y) / 2;
		}
	}

	public class BoxCollider : Box { }

	public class Collider2D : Box
	{
		public bool OverlapPoint(Vector2 point) { return Contains(point); }
	}

	public class BoxCollider2D : Collider2D { }

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) { Host.pending = index; }
		public static void LoadScene(string name) { Host.pending = name; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public float fillAmount; }

	public class Text : Behaviour { public string text = ""; }

	public class Button : Behaviour { }

	public class ScrollRect : Behaviour { }
}
