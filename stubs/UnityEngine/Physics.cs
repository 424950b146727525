// Stand-in for Unity's physics as the game uses it: box colliders (2D and 3D), OverlapPoint,
// Rigidbody2D gravity; the Engine sends the trigger messages from box overlaps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of size × the object's scale, centred on its position.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		/// <summary>
		/// Rotation and any offset are ignored and every Collider2D carries a size, whereas Unity's
		/// BoxCollider2D also has an offset and turns with the object.
		/// </summary>
		internal float MinX { get { return transform.position.x - size.x * System.Math.Abs(transform.localScale.x) / 2; } }
		internal float MaxX { get { return transform.position.x + size.x * System.Math.Abs(transform.localScale.x) / 2; } }
		internal float MinY { get { return transform.position.y - size.y * System.Math.Abs(transform.localScale.y) / 2; } }
		internal float MaxY { get { return transform.position.y + size.y * System.Math.Abs(transform.localScale.y) / 2; } }
	}

	public class BoxCollider2D : Collider2D { }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public static class Physics2D
	{
		static readonly Vector2 gravity = new Vector2(0, -9.81f);

		internal static IEnumerable<Collider2D> Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.Live);
		}

		/// <summary>Of the boxes holding the point, the one nearest the camera (lowest z); ties go to the last created.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D best = null;
			foreach (var c in Colliders())
				if (point.x >= c.MinX && point.x <= c.MaxX && point.y >= c.MinY && point.y <= c.MaxY)
					if (best is null || c.transform.position.z < best.transform.position.z
						|| (c.transform.position.z == best.transform.position.z && c.id > best.id)) best = c;
			return best;
		}

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			return a.MinX <= b.MaxX && b.MinX <= a.MaxX && a.MinY <= b.MaxY && b.MinY <= a.MaxY;
		}

		internal static void Step()
		{
			foreach (var body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody2D>().ToList())
			{
				// Gravity is a fixed (0, -9.81) applied with each frame's deltaTime, with no
				// gravityScale, mass or contacts, unlike Unity's Rigidbody2D.
				body.velocity = new Vector2(body.velocity.x + gravity.x * Time.deltaTime, body.velocity.y + gravity.y * Time.deltaTime);
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal static IEnumerable<Collider> All()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => !c.destroyed);
		}

		static bool Axis(float pa, float sa, float pb, float sb) { return System.Math.Abs(pa - pb) <= (System.Math.Abs(sa) + System.Math.Abs(sb)) / 2; }

		/// <summary>
		/// Boxes are the transform's scale alone, with no size or center, unlike Unity's
		/// BoxCollider.
		/// </summary>
		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
			return Axis(pa.x, sa.x, pb.x, sb.x) && Axis(pa.y, sa.y, pb.y, sb.y) && Axis(pa.z, sa.z, pb.z, sb.z);
		}
	}

	public sealed class BoxCollider : Collider { }
}
