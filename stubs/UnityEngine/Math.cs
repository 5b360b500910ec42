// Stand-in for Unity's math types: vectors, quaternions, Mathf, Rect, Color, Bounds, Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		/// <summary>
		/// x and the constructor are internal here, while Unity's Vector2 makes both public.
		/// </summary>
		internal float x;
		public float y;
		internal Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		internal static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		internal static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1 / m) : new Vector3(0, 0, 0); } }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// x, z and w are internal here, while Unity's Quaternion exposes all four components
		/// publicly.
		/// </summary>
		internal float x, z, w;
		public float y;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion Mul(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		internal static Vector3 Mul(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return Vector3.Add(Vector3.Add(v, t * q.w), Vector3.Cross(u, t));
		}
		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		static Quaternion Axis(float deg, float ax, float ay, float az)
		{
			float h = deg * Mathf.Deg2Rad * 0.5f, s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}
		// Unity's order: z first, then x, then y.
		internal static Quaternion Euler(Vector3 e)
		{
			return Mul(Mul(Axis(e.y, 0, 1, 0), Axis(e.x, 1, 0, 0)), Axis(e.z, 0, 0, 1));
		}
		internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude < 0.5f) return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r.magnitude < 0.5f) r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float tr = m00 + m11 + m22;
			Quaternion q;
			if (tr > 0) { float s = (float)Math.Sqrt(tr + 1) * 2; q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s); }
			else if (m00 > m11 && m00 > m22) { float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2; q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
			else if (m11 > m22) { float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2; q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s); }
			else { float s = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2; q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s); }
			return q;
		}
		// Degrees in 0..360, as Unity reports them.
		public Vector3 eulerAngles
		{
			get
			{
				float sx = 2 * (w * x - y * z);
				sx = Math.Max(-1, Math.Min(1, sx));
				float ex, ey, ez;
				ex = (float)Math.Asin(sx);
				if (Math.Abs(sx) < 0.9999f)
				{
					ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
					ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				}
				else
				{
					ey = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					ez = 0;
				}
				return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
			}
		}
		/// <summary>
		/// Rounds to four decimals and turns anything from 359.9999 up into 0, which Unity's
		/// eulerAngles does not do.
		/// </summary>
		static float Wrap(float a)
		{
			a = a % 360f;
			if (a < 0) a += 360f;
			if (a >= 359.9999f) a = 0;
			return (float)Math.Round(a, 4) + 0f;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		internal const float Deg2Rad = PI / 180f, Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		internal static float Clamp01(float t) { return t < 0 ? 0 : (t > 1 ? 1 : t); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float PingPong(float t, float length)
		{
			float r = t % (length * 2);
			if (r < 0) r += length * 2;
			return length - Math.Abs(r - length);
		}
	}

	public struct Rect
	{
		/// <summary>
		/// Internal fields here, while Unity's Rect exposes x, y, width and height publicly.
		/// </summary>
		internal float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public struct Color
	{
		internal float r, g, b, a;
		/// <summary>
		/// Private here, while Unity's Color has a public three-argument constructor.
		/// </summary>
		Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Bounds
	{
		/// <summary>
		/// Only the center is kept, while Unity's Bounds also has extents, size, min and max.
		/// </summary>
		public Vector3 center;
	}

	public static class Random
	{
		/// <summary>
		/// Always seeded with 7, so every run draws the same numbers, whereas Unity seeds its
		/// generator differently at startup.
		/// </summary>
		internal static System.Random source = new System.Random(7);
		public static float value { get { return (float)source.NextDouble(); } }
	}
}
