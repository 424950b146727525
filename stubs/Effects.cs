// Stand-ins for the iTween and Cartoon FX add-ons: iTween tweens an object's position, scale or
// rotation over the given time; CFX_SpawnSystem hands out pooled copies of an effect prefab.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	int kind;
	Vector3 from, to;
	float start, duration;

	static void Tween(GameObject target, int kind, Vector3 to, float time)
	{
		var t = target.AddComponent<iTween>();
		var tr = target.transform;
		t.kind = kind; t.to = to; t.duration = time; t.start = Time.time;
		t.from = kind == 0 ? tr.position : kind == 1 ? tr.localScale : tr.localEulerAngles;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { Tween(target, 0, position, time); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Tween(target, 1, scale, time); }
	public static void RotateUpdate(GameObject target, Vector3 rotation, float time) { Tween(target, 2, rotation, time); }

	void Update()
	{
		float f = duration <= 0 ? 1 : (Time.time - start) / duration;
		var v = Vector3.Lerp(from, to, f);
		if (kind == 0) transform.position = v; else if (kind == 1) transform.localScale = v; else transform.localEulerAngles = v;
		if (f >= 1) Destroy(this);
	}
}

public static class CFX_SpawnSystem
{
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	/// <summary>An inactive pooled copy of the prefab, or a new one.</summary>
	public static GameObject GetNextObject(GameObject sourceObj, bool activateObject = true)
	{
		if (!pools.TryGetValue(sourceObj, out var pool)) pools[sourceObj] = pool = new List<GameObject>();
		pool.RemoveAll(o => o == null);
		var next = pool.Find(o => !o.activeSelf);
		if (next == null) { next = (GameObject)Object.Instantiate(sourceObj); pool.Add(next); }
		next.SetActive(activateObject);
		return next;
	}
}
