// Stand-in for Unity's math types, which are not on this machine: only the members that src/ and the
// host call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return "(" + Vector3.F(x) + ", " + Vector3.F(y) + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 right = new Vector3(1, 0, 0);
		public static readonly Vector3 up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				// The stub gives zero only for an exact zero length; Unity also gives zero below a
				// length of 1e-5.
				return length > 0 ? this * (1 / length) : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Reflect(Vector3 direction, Vector3 normal)
		{
			return direction - normal * (2 * (direction.x * normal.x + direction.y * normal.y + direction.z * normal.z));
		}

		public override string ToString()
		{
			return "(" + F(x) + ", " + F(y) + ", " + F(z) + ")";
		}

		internal static string F(float f)
		{
			return f.ToString("F1", CultureInfo.InvariantCulture);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// This is all zeros here, unlike Unity's identity of (0, 0, 0, 1); the stub's Transform
		/// ignores rotation.
		/// </summary>
		public static readonly Quaternion identity;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		// Math.Round rounds half to even, as Unity's does.
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + (max - min) * random.Next(16777217) / 16777216f;
		}
	}
}
