// Host scenes: the build order and the helpers the scene builders share. A builder makes the
// plainest objects the scripts look up (names, colliders, labels, blank sprites and clips) and
// wires their fields like the Inspector would; it adds no logic of its own.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Home", Home);
		Engine.AddScene("game0", Game0);
		Engine.AddScene("game1", Game1);
		Engine.AddScene("game2", Game2);
		Engine.AddScene("game3", Game3);
		Engine.AddScene("game4", Game4);
		Engine.AddScene("game5", Game5);
		Engine.AddScene("game6", Game6);
		Engine.AddScene("game7", Game7);
		Engine.AddScene("game8", Game8);
		Engine.AddScene("game9", Game9);
		Engine.AddScene("game10", Game10);
		Engine.AddScene("game11", Game11);
		Engine.AddScene("game12", Game12);
		Engine.AddScene("FeelBeat", FeelBeat);
		Engine.AddScene("ftb_play", FtbPlay);
	}

	/// <summary>An object, under a parent if given, at a local position.</summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (!active) go.SetActive(false);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	static BoxCollider2D Box(GameObject go, float width = 1, float height = 1)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	/// <summary>An object with a blank sprite (missing art) and, if sized, a box collider.</summary>
	static GameObject Pic(string name, GameObject parent = null, float x = 0, float y = 0, float size = 0, bool active = true)
	{
		var go = Obj(name, parent, x, y, 0, active);
		go.AddComponent<SpriteRenderer>().sprite = Blank(name);
		if (size > 0) Box(go, size, size);
		return go;
	}

	static UILabel Label(string name, GameObject parent = null, float x = 0, float y = 0, string text = "")
	{
		var label = Obj(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GUIText Loading()
	{
		var loading = Obj("loading").AddComponent<GUIText>();
		loading.text = "Loading...";
		loading.enabled = false;
		return loading;
	}

	static Sprite Blank(string name) { return new Sprite { name = name }; }

	static Sprite[] Blanks(string name, int count)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Blank(name + i);
		return sprites;
	}

	static AudioClip[] Clips(string name, int count)
	{
		var clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = AudioClip.Create(name + i, 1);
		return clips;
	}

	/// <summary>The song clips of game7, game10 and game12's song round, named by their titles in the order of their songName arrays.</summary>
	static AudioClip[] Songs()
	{
		return Array.ConvertAll(new[] { "Overdose", "MAMA", "Growl", "3.6.5", "XOXO", "Baby Don't Cry", "Black Pearl", "Dont Go", "Heart Attack", "Let Out The Beast",
			"Lucky", "Miracles In December", "My Lady", "My Turn To Cry", "History", "The First Snow", "Wolf", "Love Love Love", "The Star" }, title => AudioClip.Create(title, 1));
	}
}
