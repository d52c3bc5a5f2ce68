// Stand-in for the Unity engine's value types: vectors, quaternions, colours, rays and planes.
// It is not Unity; it holds only the members that the game, the other stand-ins and the host call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return n == 0 ? q : new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		/// <summary>Rotation by Euler angles in degrees, z then x then y, as Unity applies them.</summary>
		public static Quaternion Euler(Vector3 e)
		{
			Func<float, float> half = a => a * (float)Math.PI / 360f;
			Quaternion x = new Quaternion((float)Math.Sin(half(e.x)), 0, 0, (float)Math.Cos(half(e.x)));
			Quaternion y = new Quaternion(0, (float)Math.Sin(half(e.y)), 0, (float)Math.Cos(half(e.y)));
			Quaternion z = new Quaternion(0, 0, (float)Math.Sin(half(e.z)), (float)Math.Cos(half(e.z)));
			return y * x * z;
		}

		/// <summary>Normalised blend from a to t of the way to b, along the shorter arc.</summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			var q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n == 0 ? b : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal;
			// The normal is stored without normalising, whereas Unity normalises it; Raycast's
			// distance is unchanged, since the normal's length cancels between numerator and
			// denominator.
			distance = -Vector3.Dot(inNormal, inPoint);
		}

		/// <summary>The distance along the ray to the plane; false when the ray runs parallel to it or away from it.</summary>
		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			// Only an exact zero counts as parallel here; Unity also treats a dot product
			// approximately equal to zero as parallel.
			enter = along == 0 ? 0 : -(Vector3.Dot(ray.origin, normal) + distance) / along;
			return along != 0 && enter > 0;
		}
	}
}
