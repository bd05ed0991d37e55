// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Color, Mathf, Random), with the real math.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0f, 0f);
		public static Vector2 up => new Vector2(0f, 1f);
		public static Vector2 down => new Vector2(0f, -1f);
		public static Vector2 left => new Vector2(-1f, 0f);
		public static Vector2 right => new Vector2(1f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = t < 0f ? 0f : t > 1f ? 1f : t;
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
		/// <summary>
		/// Trailing zeros are dropped in output here, e.g. (1, 2.5), unlike Unity, which prints
		/// fixed decimals.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).x * (a - b).x + (a - b).y * (a - b).y < 9.99999944E-11f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public override bool Equals(object other) => other is Vector2 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>Degrees, applied z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double r = Math.PI / 360.0;
			double cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
			return new Quaternion(
				(float)(sx * cy * cz + cx * sy * sz),
				(float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz),
				(float)(cx * cy * cz + sx * sy * sz));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = t < 0f ? 0f : t > 1f ? 1f : t;
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double ka = 1 - t, kb = t;
			if (dot < 0.9995) {
				double theta = Math.Acos(dot), s = Math.Sin(theta);
				ka = Math.Sin((1 - t) * theta) / s;
				kb = Math.Sin(t * theta) / s;
			}
			var q = new Quaternion((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w));
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1f, 0f, 0f);
		public static Color white => new Color(1f, 1f, 1f);

		/// <summary>
		/// Trailing zeros are dropped here, unlike Unity, which prints three fixed decimals.
		/// </summary>
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);

		/// <summary>1 for zero and above, as Unity's.</summary>
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
	}
}
