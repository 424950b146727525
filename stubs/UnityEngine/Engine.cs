// Stand-in for the part of Unity's player that runs a scene: the scene list, frame stepping,
// lifecycle messages, coroutines, SendMessage, Destroy, Instantiate and trigger events.
// The host (host/) registers the scenes and drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Time advances by this fixed step on every frame, so Time.time after 60 frames is exactly
		/// 1 at a timeScale of 1; Unity advances it by the real time each frame took.
		/// </summary>
		public const float Step = 1f / 60;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
		static readonly HashSet<(int, int)> pairs2D = new HashSet<(int, int)>(), pairs3D = new HashSet<(int, int)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frame;
		static object pendingLevel;
		internal static double time;
		internal static int pendingDownloads;
		/// <summary>The object under the press when it began, before its OnMouseDown ran.</summary>
		internal static GameObject pressed;
		internal static readonly List<(Rect, string)> guiButtons = new List<(Rect, string)>();

		/// <summary>Where printed lines go: the host's console, or a test's list.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static void Print(string line) { Output(line); }
		public static bool QuitRequested { get; internal set; }
		/// <summary>The OnGUI buttons of the last frame, with the name of the picture each shows.</summary>
		public static IReadOnlyList<(Rect rect, string image)> GuiButtons { get { return guiButtons; } }
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy); } }

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		/// <summary>Forgets the scenes, the objects and the saved state's cache (a new run of the player).</summary>
		public static void Reset(string dataPath)
		{
			Unload();
			scenes.Clear();
			time = 0; frame = 0; pendingLevel = null; QuitRequested = false;
			Time.timeScale = 1;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.cache = null;
			Input.Clear();
		}

		/// <summary>Takes an object built for a scene out of it, to serve as a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (var child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static int SceneIndex(object level)
		{
			if (level is int i) return i >= 0 && i < scenes.Count ? i : -1;
			return scenes.FindIndex(s => string.Equals(s.name, (string)level, StringComparison.OrdinalIgnoreCase));
		}

		internal static void RequestLoad(object level) { pendingLevel = level; }

		/// <summary>Destroys every object and builds the scene, then wakes its active objects.</summary>
		public static void Load(object level)
		{
			int index = SceneIndex(level);
			if (index < 0) { Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Unload();
			Application.loadedLevel = index;
			Print("scene loaded: " + scenes[index].name);
			building = true;
			try { scenes[index].build(); } finally { building = false; }
			foreach (var go in objects.ToList()) if (go.transform.parent is null && go.activeInHierarchy) ActivationChanged(go, true);
		}

		static void Unload()
		{
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear(); routines.Clear(); doomed.Clear(); pairs2D.Clear(); pairs3D.Clear();
		}

		/// <summary>One frame: physics and triggers, OnMouseDown, Start, Update, coroutines, OnGUI, Destroy, a pending
		/// level load, then time moves on; the host sets the frame's input before.</summary>
		public static void Frame()
		{
			var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			Physics2D.Step();
			Triggers(pairs2D, "2D", Physics2D.Colliders().Cast<Component>().ToList(), (a, b) => Physics2D.Overlap((Collider2D)a, (Collider2D)b));
			Triggers(pairs3D, "", Collider.All().Cast<Component>().ToList(), (a, b) => Collider.Overlap((Collider)a, (Collider)b));
			if (Input.GetMouseButtonDown(0))
			{
				// Only 2D colliders can take OnMouseDown here, and the mouse position is used as a
				// world point with no camera between; Unity casts a ray from the camera against
				// both 2D and 3D colliders.
				var hit = Physics2D.OverlapPoint(Input.mousePosition);
				pressed = hit == null ? null : hit.gameObject;
				if (hit != null) SendMessage(hit.gameObject, "OnMouseDown", null, false);
			}
			try { Input.TakeClicks()?.Invoke(); }
			catch (Exception e) { Report(e); }
			foreach (var b in behaviours)
				if (Alive(b) && !b.started) { b.started = true; var r = Call(b, "Start", null); if (r is IEnumerator e) StartCoroutine(b, e); }
			foreach (var b in behaviours) if (Alive(b)) Call(b, "Update", null);
			foreach (var r in routines.ToList())
				if (!Alive(r.owner, false)) routines.Remove(r);
				else if (routines.Contains(r) && r.Ready(frame)) r.Advance(frame);
			guiButtons.Clear();
			foreach (var b in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				if (Alive(b)) Call(b, "OnGUI", null);
			foreach (var d in doomed.ToList())
				if (d.due <= Time.time) { doomed.Remove(d); Kill(d.obj); }
			if (pendingLevel != null) { var level = pendingLevel; pendingLevel = null; Load(level); }
			if (pendingDownloads > 0) System.Threading.Thread.Sleep((int)(Step * 1000));
			time += Step * Time.timeScale;
			frame++;
			Input.EndFrame();
		}

		static bool Alive(MonoBehaviour b, bool needEnabled = true)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy && (b.enabled || !needEnabled);
		}

		// Trigger pairs: one side a trigger, both active; a pair whose object is deactivated or
		// destroyed leaves without an Exit message, as Unity does. 2D pairs need a Rigidbody2D.
		static void Triggers(HashSet<(int, int)> pairs, string suffix, List<Component> colliders, Func<Component, Component, bool> overlap)
		{
			var now = new Dictionary<(int, int), (Component, Component)>();
			foreach (var a in colliders)
			{
				if (!(a is Collider c3 ? c3.isTrigger : ((Collider2D)a).isTrigger)) continue;
				foreach (var b in colliders)
				{
					if (a.gameObject == b.gameObject || now.ContainsKey((Math.Min(a.id, b.id), Math.Max(a.id, b.id)))) continue;
					// A 3D trigger pair needs no Rigidbody in this stub, unlike Unity, where
					// trigger messages are sent only if one of the two objects has a Rigidbody.
					if (suffix != "" && a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					if (overlap(a, b)) now[(Math.Min(a.id, b.id), Math.Max(a.id, b.id))] = a.id < b.id ? (a, b) : (b, a);
				}
			}
			var byId = colliders.ToDictionary(c => c.id);
			foreach (var key in pairs.ToList())
				if (!now.ContainsKey(key))
				{
					pairs.Remove(key);
					if (byId.TryGetValue(key.Item1, out var a) && byId.TryGetValue(key.Item2, out var b)) Notify("OnTriggerExit" + suffix, a, b);
				}
			foreach (var kv in now) Notify((pairs.Add(kv.Key) ? "OnTriggerEnter" : "OnTriggerStay") + suffix, kv.Value.Item1, kv.Value.Item2);
		}

		static void Notify(string message, Component a, Component b)
		{
			if (a.gameObject.activeInHierarchy) SendMessage(a.gameObject, message, b, false);
			if (b.gameObject.activeInHierarchy) SendMessage(b.gameObject, message, a, false);
		}

		// Awake on first activation, OnEnable on each; deactivation stops the coroutines.
		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (building || go.prefab || go.destroyed) return;
			// Deactivation sends no OnDisable in this stub, unlike Unity, which calls OnDisable on
			// each enabled behaviour of the objects that leave the hierarchy.
			if (active) foreach (var c in go.components.ToList()) Wake(c);
			else routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
		}

		internal static void Wake(Component c)
		{
			if (building || !(c is MonoBehaviour b) || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var r = new Routine { owner = owner, body = routine };
			if (r.Advance(frame)) routines.Add(r);
			return new Coroutine();
		}

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			int resumeFrame;
			float until;
			WWW download;

			public bool Ready(int now) { return now >= resumeFrame && Time.time >= until && (download == null || download.isDone); }

			/// <summary>Runs to the next yield; false when the routine has ended.</summary>
			public bool Advance(int now)
			{
				bool more;
				try { more = body.MoveNext(); }
				catch (Exception e) { Report(e); more = false; }
				if (!more || !owner.gameObject.activeInHierarchy) { routines.Remove(this); return false; }
				resumeFrame = now + 1;
				until = body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
				download = body.Current as WWW;
				return true;
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed) return;
			doomed.Add((obj, Time.time + t));
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			// A destroyed component or object gets no OnDisable or OnDestroy here; Unity calls
			// both before the object goes.
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
				return;
			}
			var go = (GameObject)obj;
			go.transform.parent?.children.Remove(go.transform);
			KillTree(go);
		}

		static void KillTree(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var c in go.components) c.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (var child in go.transform.children) KillTree(child.gameObject);
		}

		/// <summary>Deep copy of a hierarchy; references inside it point at the copies.</summary>
		internal static Object Instantiate(Object original, Vector3? position)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			foreach (var kv in map)
				if (kv.Key is Component from && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			if (parent != null) { copy.transform.parent = parent; copy.transform.localPosition = source.transform.localPosition; }
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
			}
			foreach (var child in source.transform.children.ToList()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Unity copies serialized fields: the public ones.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// In this stub only public fields are copied, and lists and class instances in them
			// are copied by reference, so the clone shares them. Unity also copies private fields
			// marked SerializeField, and it gives the clone its own copies of serialized lists and
			// classes.
			foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
				var value = f.GetValue(from);
				if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
				else if (value is Array a)
				{
					var arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++)
						if (arr.GetValue(i) is Object e && map.TryGetValue(e, out var m)) arr.SetValue(m, i);
					value = arr;
				}
				f.SetValue(to, value);
			}
		}

		public static void SendMessage(GameObject go, string message, object arg, bool requireReceiver)
		{
			if (go is null || go.destroyed || !go.activeInHierarchy) return;
			bool received = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed || Method(b.GetType(), message) == null) continue;
				received = true;
				if (Call(b, message, arg) is IEnumerator e) StartCoroutine(b, e);
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + message + " has no receiver!");
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message method; an exception is logged and the frame goes on, as in Unity.</summary>
		static object Call(MonoBehaviour b, string name, object arg)
		{
			var m = Method(b.GetType(), name);
			if (m == null) return null;
			var ps = m.GetParameters();
			var args = new object[ps.Length];
			if (ps.Length == 1)
				args[0] = arg == null || ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType);
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e)
		{
			Print(e.GetType().Name + ": " + e.Message + " " + string.Join(" ", (e.StackTrace ?? "").Split('\n').Take(2)).Trim());
		}
	}
}
