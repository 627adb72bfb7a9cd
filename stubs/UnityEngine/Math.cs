// Stand-in for the Unity engine (not rebuilt): vectors, rotations and the small value types that
// the game's scripts use, computed for real with System.Numerics where it does the work.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>A vector too short to have a direction normalizes to zero.</summary>
		public Vector3 normalized { get { return magnitude < 1e-5f ? new Vector3() : this / magnitude; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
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

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		N.Quaternion numerics { get { return new N.Quaternion(x, y, z, w); } }

		static Quaternion From(N.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		/// <summary>Degrees; z, then x, then y, as yaw-pitch-roll.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = (float)Math.PI / 180;
			return From(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}

		/// <summary>The rotation whose forward (z) is the given direction and whose up leans to up.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			N.Vector3 f = N.Vector3.Normalize(new N.Vector3(forward.x, forward.y, forward.z));
			N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(new N.Vector3(up.x, up.y, up.z), f));
			N.Vector3 u = N.Vector3.Cross(f, r);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Normalize(N.Quaternion.Slerp(a.numerics, b.numerics, Math.Clamp(t, 0, 1))));
		}

		/// <summary>Degrees between two rotations; rotations equal to float precision are 0 apart.</summary>
		public static float Angle(Quaternion a, Quaternion b)
		{
			float dot = Math.Min(Math.Abs(N.Quaternion.Dot(a.numerics, b.numerics)), 1);
			return dot > 1 - 1e-6f ? 0 : (float)(Math.Acos(dot) * 360 / Math.PI);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.numerics * b.numerics); }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.numerics);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float yMax { get { return y + height; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}
