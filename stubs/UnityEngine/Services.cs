// Stand-in for Unity's static services: Time, Screen, SleepTimeout, Application, PlayerPrefs (kept
// in a file under persistentDataPath), Random, Debug, Input, Camera, Resources, Social,
// StaticBatchingUtility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.Step * timeScale; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 whatever the display, whereas Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Application
	{
		public static string persistentDataPath { get; internal set; } = ".";
		public static int loadedLevel { get; internal set; }
		public static bool runInBackground;

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void Quit() { Engine.Print("Application.Quit"); Engine.QuitRequested = true; }
		/// <summary>
		/// Only prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open URL: " + url); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> cache;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (cache != null) return cache;
				cache = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var p = line.Split('\t');
						var value = Uri.UnescapeDataString(p[2]);
						cache[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(value) : p[1] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
					}
				return cache;
			}
		}

		static void Set(string key, object value)
		{
			// Each set rewrites the whole file at once, whereas Unity leaves writing to disk to
			// PlayerPrefs.Save or quitting.
			Prefs[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, cache.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		static T Get<T>(string key, T fallback) { return Prefs.TryGetValue(key, out var v) && v is T t ? t : fallback; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static int seed { set { source = new System.Random(value); } }
		/// <summary>The int form excludes max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		/// <summary>
		/// Excludes max because NextDouble stays below 1, whereas Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The frame's input, set by the host before each frame.</summary>
	public static class Input
	{
		static bool down, held, up;
		static Vector3 mouse;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];
		static Action clicks;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKeyDown(string key) { return keysDown.Contains(Key(key)); }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		static KeyCode Key(string name) { return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None; }

		// Host side: what the player does in the next frame.
		public static void Press(Vector3 position, Action click = null) { mouse = position; down = held = true; clicks += click; }
		public static void Release() { up = true; held = false; }
		public static void Key(string name, bool pressed) { (pressed ? keysDown : keysUp).Add(Key(name)); }
		public static void SetTouches(Touch[] list) { touchList = list; }
		internal static Action TakeClicks() { var c = clicks; clicks = null; return c; }
		internal static void EndFrame() { down = up = false; keysDown.Clear(); keysUp.Clear(); touchList = new Touch[0]; }
		internal static void Clear() { EndFrame(); held = false; clicks = null; }
	}

	/// <summary>The screen maps to the same world point.</summary>
	public sealed class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();
		/// <summary>
		/// Returns the point unchanged, whereas Unity projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Loads a text file shipped under Resources/ beside the program.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			var dir = Path.GetDirectoryName(full);
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			// Only text files come back, as TextAsset, whereas Unity's Resources.Load returns any
			// asset type.
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class StaticBatchingUtility
	{
		/// <summary>
		/// Empty here; Unity combines the child meshes for static batching.
		/// </summary>
		public static void Combine(GameObject root) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	/// <summary>Sign-in stand-in: the player is always signed in; reports are printed.</summary>
	public static class Social
	{
		sealed class LocalUser : SocialPlatforms.ILocalUser
		{
			public void Authenticate(Action<bool> callback) { callback(true); }
		}

		public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Print("achievement reported: " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
			callback(true);
		}
	}
}
