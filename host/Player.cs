// Host: the part of Unity's player that the engine stand-in leaves out. It registers the scenes in
// build order and turns typed commands (tap, tapat, touch, key, wait, show, load, quit) into frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>Starts a new run of the game on a data folder, at a scene given by name or index.</summary>
	public static void Start(string scene, string dataPath)
	{
		Engine.Reset(dataPath);
		Scenes.Register();
		Load(scene);
	}

	/// <summary>A stage started here is saved as the current stage, as the menu saves it before loading one.</summary>
	static void Load(string scene)
	{
		if (scene.StartsWith("game") && int.TryParse(scene.Substring(4), out var code)) PlayerPrefs.SetInt("gameCode", code);
		Engine.Load(int.TryParse(scene, out var index) ? index : (object)scene);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "tap": Tap(rest); break;
			case "tapat":
				var xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
				Click(new Vector3(xy[0], Screen.height - xy[1]), null);
				break;
			case "touch": Touch(rest); break;
			case "key":
				Input.Key(rest, true); Engine.Frame();
				Input.Key(rest, false); Engine.Frame();
				break;
			case "wait": Frames(Number(rest)); break;
			case "show": Show(); break;
			case "load": Load(rest); break;
			case "quit": Engine.Print("quit"); Application.Quit(); break;
			default: Engine.Print("unknown command: " + line); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(float seconds)
	{
		for (int i = Math.Max(1, (int)Math.Round(seconds / Engine.Step)); i > 0; i--) Engine.Frame();
	}

	static GameObject Named(string name)
	{
		var go = Engine.Objects.FirstOrDefault(o => o.name == name);
		if (go == null) Engine.Print("no active object named " + name);
		return go;
	}

	/// <summary>Press on this frame and release on the next, at the object; a UI Button is clicked.</summary>
	static void Tap(string name)
	{
		var go = Named(name);
		if (go == null) return;
		var button = go.GetComponent<Button>();
		Click(go.transform.position, button == null ? null : (Action)button.onClick.Invoke);
	}

	static void Click(Vector3 at, Action click)
	{
		Input.Press(at, click);
		Engine.Frame();
		Input.Release();
		Engine.Frame();
	}

	/// <summary>Touches begin on the objects and end after the given seconds (default one frame).</summary>
	static void Touch(string rest)
	{
		var parts = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var targets = parts[0].Split(',').Select(Named).ToArray();
		if (targets.Any(t => t == null)) return;
		int frames = parts.Length > 1 ? Math.Max(1, (int)Math.Round(Number(parts[1]) / Engine.Step)) : 1;
		for (int f = 0; f <= frames; f++)
		{
			var phase = f == 0 ? TouchPhase.Began : f == frames ? TouchPhase.Ended : TouchPhase.Stationary;
			Input.SetTouches(targets.Select(t => new UnityEngine.Touch { position = t.transform.position, phase = phase }).ToArray());
			Engine.Frame();
		}
	}

	/// <summary>The sprite and colour an object shows through an enabled SpriteRenderer or UI Image, or null.</summary>
	static (Sprite sprite, Color color)? Seen(GameObject o)
	{
		var r = o.GetComponent<SpriteRenderer>();
		if (r != null && r.enabled) return (r.sprite, r.color);
		var image = o.GetComponent<Image>();
		return image != null && image.enabled ? (image.sprite, image.color) : null;
	}

	/// <summary>The name of the picture an object shows, where it is not the object's own, and " (dim)" below full alpha.</summary>
	static string Picture(GameObject o)
	{
		if (!(Seen(o) is var (sprite, color))) return "";
		return (sprite == null || sprite.name == o.name ? "" : " [" + sprite.name + "]") + (color.a < 1 ? " (dim)" : "");
	}

	/// <summary>Where to `tapat` an object that shares its name with others.</summary>
	static string At(GameObject o) { return "@" + o.transform.position.x + "," + (Screen.height - o.transform.position.y); }

	/// <summary>Each active text with its object's name, the objects that can be tapped, the other pictures, the
	/// clips playing, the OnGUI buttons.</summary>
	static void Show()
	{
		foreach (var go in Engine.Objects.ToList())
			foreach (var c in go.GetComponents<Component>())
			{
				var text = c is UILabel l ? l.text : c is TextMesh m ? m.text : c is Text t ? t.text : c is GUIText g && g.enabled ? g.text : null;
				if (!string.IsNullOrEmpty(text)) Engine.Print("text " + go.name + ": " + text.Replace("\n", " | "));
			}
		var taps = Engine.Objects.Where(o => (o.collider2D != null && o.collider2D.enabled) || o.GetComponent<Button>() != null).ToList();
		Engine.Print("tap: " + string.Join(", ", taps.Select(o => o.name + Picture(o) + (taps.Count(t => t.name == o.name) > 1 ? At(o) : ""))));
		Engine.Print("see: " + string.Join(", ", Engine.Objects.Where(o => !taps.Contains(o) && Seen(o) != null).Select(o => o.name + Picture(o))));
		Engine.Print("hear: " + string.Join(", ", Engine.Objects.SelectMany(o => o.GetComponents<AudioSource>()).Where(a => a.isPlaying).Select(a => a.clip.name)));
		foreach (var (r, image) in Engine.GuiButtons) Engine.Print("gui: " + r.x + " " + r.y + " " + r.width + " " + r.height + " " + image);
	}
}
