// A stand-in for Unity's engine (not Unity itself): vectors, rotations about z, colours and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static float Distance (Vector2 a, Vector2 b) { return ((Vector3)(a - b)).magnitude; }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		/// <summary>
		/// Exact comparison, unlike Unity, whose Vector2 equality also holds for vectors that
		/// differ by a tiny amount. Here a velocity very close to zero is not equal to zero.
		/// </summary>
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override bool Equals (object o) { return o is Vector2 v && this == v; }
		public override int GetHashCode () { return (x, y).GetHashCode(); }
		public override string ToString () { return FormattableString.Invariant($"({x:0.##}, {y:0.##})"); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public override string ToString () { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		/// <summary>
		/// Gives only the z angle, worked out from z and w, with x and y always 0; Unity gives all
		/// three angles. For example, AngleAxis(90, forward) gives z = w ≈ 0.707, so Atan2 is 45
		/// degrees, doubled to 90, and (90 + 360) % 360 = 90.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3(0, 0, (float)(Math.Atan2(z, w) * 2 * Mathf.Rad2Deg + 360) % 360); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float s = (float)Math.Sin(angle * Mathf.Deg2Rad / 2);
			axis = axis * (1 / axis.magnitude);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(angle * Mathf.Deg2Rad / 2));
		}

		/// Only the turn about z, the one a 2D game uses.
		public static Quaternion Euler (Vector3 euler) { return AngleAxis(euler.z, Vector3.forward); }

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString () { return FormattableString.Invariant($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public const float Deg2Rad = 0.01745329f;

		public static float Atan2 (float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Max (float a, float b) { return Math.Max(a, b); }
	}

	public static class Random
	{
		private static readonly System.Random Generator = new System.Random();

		/// An int from min up to, not including, max.
		public static int Range (int min, int max) { return max > min ? Generator.Next(min, max) : min; }
	}
}
