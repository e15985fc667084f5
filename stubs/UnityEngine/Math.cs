// Stand-in for Unity 4: vectors, quaternions, colours, rects, Mathf, Random and animation curves (real maths).
using System;
using System.Collections.Generic;
using System.Globalization;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { float dx = a.x - b.x, dy = a.y - b.y; return dx * dx + dy * dy < 9.99999944E-11f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { return Normalize(this); } }
		public void Normalize() { this = Normalize(this); }

		public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1E-05f ? v / m : zero; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = Vector3.Normalize(axis);
			float h = angle * Mathf.Deg2Rad * 0.5f, s = (float)Math.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
		}

		// Unity order: z about forward, then x about right, then y about up
		public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x);
				float ex, ey, ez;
				if (Math.Abs(m12) < 0.999999f)
				{
					ex = (float)Math.Asin(-m12);
					ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else
				{
					ex = m12 < 0 ? Mathf.PI / 2 : -Mathf.PI / 2;
					ey = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					ez = 0;
				}
				return new Vector3(positive(ex), positive(ey), positive(ez));
			}
			set { this = Euler(value); }
		}

		// radians to degrees in 0..360, as Unity flips them
		static float positive(float r)
		{
			if (r < -0.0001f) r += 2 * Mathf.PI;
			else if (r > 2 * Mathf.PI - 0.0001f) r -= 2 * Mathf.PI;
			return r * Mathf.Rad2Deg;
		}

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			if (forward.sqrMagnitude < 1E-10f) return identity;
			Vector3 f = Vector3.Normalize(forward), r = Vector3.Normalize(Vector3.Cross(upwards, f)), u = Vector3.Cross(f, r);
			float t = r.x + u.y + f.z, s;
			if (t > 0)
			{
				s = (float)Math.Sqrt(t + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z)
			{
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float m = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Inverse(Quaternion q) { float n = Dot(q, q); return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n); }

		public static Quaternion operator *(Quaternion l, Quaternion r)
		{
			return new Quaternion(l.w * r.x + l.x * r.w + l.y * r.z - l.z * r.y, l.w * r.y + l.y * r.w + l.z * r.x - l.x * r.z,
				l.w * r.z + l.z * r.w + l.x * r.y - l.y * r.x, l.w * r.w - l.x * r.x - l.y * r.y - l.z * r.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float xx = q.x * q.x * 2, yy = q.y * q.y * 2, zz = q.z * q.z * 2, xy = q.x * q.y * 2, xz = q.x * q.z * 2, yz = q.y * q.z * 2;
			float wx = q.w * q.x * 2, wy = q.w * q.y * 2, wz = q.w * q.z * 2;
			return new Vector3((1 - yy - zz) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1 - xx - zz) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1 - xx - yy) * v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }
		public bool Contains(Vector2 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with a fixed 0, so every run draws the same sequence, unlike Unity, which seeds
		/// its generator differently at each start.
		/// </summary>
		static System.Random generator = new System.Random(0);
		public static float value { get { return (float)generator.NextDouble(); } }
		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned here, whereas Unity's float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }
	}

	/// <summary>
	/// Only three modes are defined in this stub; Unity's WrapMode also has Default and PingPong.
	/// </summary>
	public enum WrapMode { Once = 1, Loop = 2, ClampForever = 8 }

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
	}

	public class AnimationCurve
	{
		List<Keyframe> keys = new List<Keyframe>();

		// The key keeps its tangents, as in Unity; returns -1 where a key already sits at that time.
		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < keys.Count && keys[i].time < key.time) i++;
			if (i < keys.Count && keys[i].time == key.time) return -1;
			keys.Insert(i, key);
			return i;
		}

		// Unity smooths the new key's tangents toward its neighbours
		public int AddKey(float time, float value)
		{
			int i = AddKey(new Keyframe { time = time, value = value });
			if (i < 0 || keys.Count < 2) return i;
			Keyframe k = keys[i];
			float m;
			if (i == 0) m = slope(0, 1);
			else if (i == keys.Count - 1) m = slope(i - 1, i);
			else m = 0.5f * slope(i - 1, i) + 0.5f * slope(i, i + 1);
			k.inTangent = k.outTangent = m;
			keys[i] = k;
			return i;
		}

		float slope(int a, int b)
		{
			float dx = keys[b].time - keys[a].time;
			return dx == 0 ? 0 : (keys[b].value - keys[a].value) / dx;
		}

		// Cubic Hermite between keys, clamped to the end values outside them
		public float Evaluate(float time)
		{
			if (keys.Count == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			int n = keys.Count - 1;
			if (time >= keys[n].time) return keys[n].value;
			int i = 0;
			while (keys[i + 1].time < time) i++;
			Keyframe k0 = keys[i], k1 = keys[i + 1];
			float dt = k1.time - k0.time, s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * k0.outTangent * dt
				+ (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * k1.inTangent * dt;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
