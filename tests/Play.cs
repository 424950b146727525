// Test helper: a new run of the host's player on a fresh data folder, capturing what it prints.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
	public readonly List<string> Lines = new List<string>();
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());

	public Play(string scene, int seed = 1)
	{
		Engine.Output = Lines.Add;
		Random.seed = seed;
		Player.Start(scene, DataPath);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Do(params string[] commands)
	{
		int from = Lines.Count;
		foreach (var c in commands) Player.Run(c);
		return string.Join("\n", Lines.Skip(from));
	}

	public string Text(string name) { return Do("show").Split('\n').FirstOrDefault(l => l.StartsWith("text " + name + ": "))?.Substring(7 + name.Length); }

	/// <summary>Taps the first active object whose label starts with the text.</summary>
	public string TapText(string text)
	{
		var go = Engine.Objects.First(o => (o.GetComponent<UILabel>()?.text ?? o.GetComponent<TextMesh>()?.text)?.StartsWith(text) == true);
		return Do("tap " + go.name);
	}

	/// <summary>Taps at an object's point on the screen (for objects that share a name or have no collider).</summary>
	public string TapAt(GameObject go)
	{
		var p = go.transform.position;
		return Do(string.Format(CultureInfo.InvariantCulture, "tapat {0} {1}", p.x, Screen.height - p.y));
	}

	public bool Active(string name) { return GameObject.Find(name) != null; }

	public T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static T Control<T>() where T : Component { return GameObject.Find("control").GetComponent<T>(); }

	/// <summary>The stage ended on the dialog, with an interstitial shown.</summary>
	public void Ended(string output, string dialog)
	{
		Xunit.Assert.True(Active(dialog));
		Xunit.Assert.Contains("ad shown: AdMob interstitial", output);
	}
}
