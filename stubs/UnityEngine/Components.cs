// Stand-in for the Unity engine's built-in components: box colliders and raycasts, an orthographic
// camera, renderers and materials (nothing is drawn), and the text, sound and trail components whose
// fields the game sets. It is not Unity; it holds only what the game, the other stand-ins and the
// host call.
using System;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		internal virtual bool Overlaps(Collider other) { return false; }
		internal virtual bool Raycast(Ray ray, out float distance) { distance = 0; return false; }
	}

	/// <summary>Its box is its position plus or minus |lossy scale| x size / 2.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			Vector3 half = new Vector3(Math.Abs(s.x) * size.x, Math.Abs(s.y) * size.y, Math.Abs(s.z) * size.z) * 0.5f;
			min = p - half;
			max = p + half;
		}

		internal override bool Overlaps(Collider other)
		{
			if (!(other is BoxCollider box)) return false;
			Box(out Vector3 a0, out Vector3 a1);
			box.Box(out Vector3 b0, out Vector3 b1);
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}

		internal override bool Raycast(Ray ray, out float distance)
		{
			Box(out Vector3 min, out Vector3 max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = Math.Max(near, 0);
			return near <= far && far >= 0;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider within the distance whose object's layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Raycast(ray, out float d) && d <= maxDistance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Orthographic, looking along +z from its position; rotation is not applied.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
					if (camera.enabled) return camera;
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x / Screen.width - 0.5f) * 2 * HalfWidth,
				p.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z), Vector3.forward);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(((position.x - p.x) / (2 * HalfWidth) + 0.5f) * Screen.width,
				((position.y - p.y) / (2 * orthographicSize) + 0.5f) * Screen.height, position.z - p.z);
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Behaviour
	{
		Material shared;
		bool instanced;

		/// <summary>The first read makes an instance named "NAME (Instance)"; setting it replaces it.</summary>
		public Material material
		{
			get
			{
				if (!instanced && shared != null)
					shared = new Material(shared.name + " (Instance)") { color = shared.color };
				instanced = true;
				return shared;
			}
			set
			{
				shared = value;
				instanced = false;
			}
		}
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth, endWidth;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	public class AudioClip : Object
	{
	}

	public static class GL
	{
		public static bool wireframe;
	}
}
