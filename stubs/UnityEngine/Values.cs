// Stand-in for the Unity engine's value types and maths: only the members the game calls.
using System;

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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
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

		/// <summary>The rotation that turns the z axis to forward: a yaw about y, then a pitch about x.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			var yaw = Math.Atan2(forward.x, forward.z) / 2;
			var pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sp = (float)Math.Sin(pitch), cp = (float)Math.Cos(pitch);
			return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color red { get { return new Color(1, 0, 0); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Clamp01(float value)
		{
			return Clamp(value, 0, 1);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}

		public static int CeilToInt(float value)
		{
			return (int)Math.Ceiling(value);
		}
	}

	/// <summary>
	/// Unity's engine advances deltaTime and time every frame, and scripts can only read them; in
	/// this stub both start at zero and change only when code in this assembly sets them.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Physics
	{
		public static int solverIterationCount;
	}
}
