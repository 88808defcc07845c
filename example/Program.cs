// The start: loads the first scene (an index or name, the splash when left out), then runs the
// player's commands from standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Start(args.Length > 0 ? args[0] : "0");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', 2);
			string rest = word.Length > 1 ? word[1] : "";
			try
			{
				switch (word[0])
				{
					case "wait": Host.Run(Number(rest)); break;
					case "click": Host.Press(Point(rest)); Host.Frame(); Host.Release(); break;
					case "press": Host.Press(Point(rest)); break;
					case "move": Host.Move(Point(rest)); break;
					case "release": Host.Release(); break;
					case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
					case "show": Console.WriteLine(Show(Found(rest))); break;
					case "prefs": Console.WriteLine(string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value))); break;
					case "": break;
					default: Console.WriteLine("commands: wait S, click NAME, press NAME|X Y, move X Y, release, key KEY, show NAME, prefs"); break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				Console.WriteLine(e.Message);
			}
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Found(string name) { return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name); }

	// X Y, or the position of an object.
	static Vector3 Point(string text)
	{
		string[] xy = text.Split(' ');
		return xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			? new Vector3(x, Number(xy[1]), 0) : Found(text).transform.position;
	}

	static string Show(GameObject o)
	{
		string text = o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + " pos " + o.transform.position
			+ " scale " + o.transform.localScale + " z " + o.transform.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture);
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			text += "; " + c.GetType().Name + (c is Behaviour b ? (b.enabled ? " on" : " off") : "");
			if (c is SpriteRenderer r) text += " " + (r.sprite ? r.sprite.name : "no sprite") + " alpha " + r.color.a.ToString("0.00", CultureInfo.InvariantCulture);
			if (c is AudioSource a) text += " " + (a.clip ? a.clip.name : "no clip") + (a.isPlaying ? " playing" : "");
			if (c is ParticleSystem p) text += p.isPlaying ? " playing" : "";
			if (c is tk2dButton button) text += " item " + button.itemNumber;
			if (c is Text t) text += " '" + t.text + "'";
			if (c is Image i) text += " fill " + i.fillAmount.ToString("0.000", CultureInfo.InvariantCulture);
		}
		for (int i = 0; i < o.transform.childCount; i++)
		{
			GameObject child = o.transform.GetChild(i).gameObject;
			text += (i == 0 ? "; children: " : ", ") + child.name + (child.activeSelf ? " on" : " off");
		}
		return text;
	}
}
