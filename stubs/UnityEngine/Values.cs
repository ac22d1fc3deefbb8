// Stand-in for Unity's engine (UnityEngine): value types, math, random numbers and enums.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public Vector2 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1E-05f ? new Vector2(x / m, y / m) : zero;
			}
		}

		public void Scale(Vector2 scale) { x *= scale.x; y *= scale.y; }

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3 : IEquatable<Vector3>
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0f; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public float sqrMagnitude => x * x + y * y + z * z;
		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1E-05f ? new Vector3(x / m, y / m, z / m) : zero;
			}
		}

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public bool Equals(Vector3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
		public override bool Equals(object obj) => obj is Vector3 v && Equals(v);
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion Euler(float x, float y, float z)
		{
			double rx = x * Mathf.Deg2Rad * 0.5, ry = y * Mathf.Deg2Rad * 0.5, rz = z * Mathf.Deg2Rad * 0.5;
			double sx = Math.Sin(rx), cx = Math.Cos(rx), sy = Math.Sin(ry), cy = Math.Cos(ry), sz = Math.Sin(rz), cz = Math.Cos(rz);
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public Vector3 eulerAngles
		{
			get
			{
				double sinx = 2.0 * (w * x - y * z);
				double ex = Math.Abs(sinx) >= 1.0 ? Math.PI / 2 * Math.Sign(sinx) : Math.Asin(sinx);
				double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
		}

		static float Wrap(double rad)
		{
			double d = rad * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0) d += 360.0;
			if (d > 359.9995) d = 0;
			return (float)d;
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			// A zero forward vector silently gives identity; Unity also gives identity but logs
			// that the viewing vector is zero.
			if (f.sqrMagnitude < 1E-10f) return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r.sqrMagnitude < 1E-10f) r = Vector3.Cross(Math.Abs(f.x) < 0.9f ? Vector3.right : Vector3.up, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			double m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			double tr = m00 + m11 + m22;
			double qx, qy, qz, qw;
			if (tr > 0)
			{
				double s = Math.Sqrt(tr + 1.0) * 2;
				qw = 0.25 * s; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
			}
			else if (m00 > m11 && m00 > m22)
			{
				double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
				qw = (m21 - m12) / s; qx = 0.25 * s; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
			}
			else if (m11 > m22)
			{
				double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
				qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = 0.25 * s; qz = (m12 + m21) / s;
			}
			else
			{
				double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
				qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = 0.25 * s;
			}
			return new Quaternion((float)qx, (float)qy, (float)qz, (float)qw);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		/// <summary>
		/// Uses the absolute dot product, so q and -q count as equal here; Unity compares the plain
		/// dot product with 1 - 1e-6, so there they do not.
		/// </summary>
		public static bool operator ==(Quaternion a, Quaternion b) => Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f;
		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

		public override bool Equals(object obj) => obj is Quaternion o && x.Equals(o.x) && y.Equals(o.y) && z.Equals(o.z) && w.Equals(o.w);
		public override int GetHashCode() => HashCode.Combine(x, y, z, w);
		public override string ToString() => "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")";
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString() => "(x:" + x.ToString("F2") + ", y:" + y.ToString("F2") + ", width:" + width.ToString("F2") + ", height:" + height.ToString("F2") + ")";
	}

	public static class Mathf
	{
		public const float Deg2Rad = 0.0174532924f;

		public static float Abs(float f) => Math.Abs(f);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static float Clamp01(float v) => v < 0f ? 0f : (v > 1f ? 1f : v);
	}

	public static class Random
	{
		/// <summary>
		/// Backed by System.Random, so its number sequence is not the one Unity's own generator
		/// yields.
		/// </summary>
		static System.Random rng = new System.Random();

		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

		public static float Range(float min, float max)
		{
			if (max <= min) return min;
			return min + (float)(rng.Next(0, 0x1000001) / (double)0x1000000) * (max - min);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public enum KeyCode
	{
		/// <summary>
		/// Only Escape is declared, at Unity's value; Unity's KeyCode has many more members.
		/// </summary>
		Escape = 27
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
		Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
		Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
		Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
		Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
		Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}
}
