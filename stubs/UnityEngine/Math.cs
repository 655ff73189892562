// Stand-in for Unity's engine (UnityEngine): its vector, rotation, colour and rect values and maths.
// System.Numerics does the quaternion arithmetic, with Unity's order of Euler angles (Z, then X, then Y).
namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static float Distance(Vector3 a, Vector3 b) { return Mathf.Sqrt((a - b).sqrMagnitude); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;
		Quaternion(System.Numerics.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(System.Numerics.Quaternion.Identity); } }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(System.Numerics.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));
		}

		/// <summary>The rotation that turns forward (z) to the direction, keeping y up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			float flat = Mathf.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return FromRadians(System.MathF.Atan2(-forward.y, flat), System.MathF.Atan2(forward.x, forward.z), 0);
		}

		internal static Quaternion Euler(Vector3 degrees)
		{
			float r = System.MathF.PI / 180;
			return FromRadians(degrees.x * r, degrees.y * r, degrees.z * r);
		}

		static Quaternion FromRadians(float x, float y, float z)
		{
			return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y, x, z));
		}

		internal static Quaternion Inverse(Quaternion r) { return new Quaternion(System.Numerics.Quaternion.Inverse(r.q)); }

		/// <summary>Euler angles in degrees, each from 0 to 360, read off the turned axes.</summary>
		internal Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(System.MathF.Asin(Mathf.Clamp(-f.y, -1, 1))),
					Degrees(System.MathF.Atan2(f.x, f.z)), Degrees(System.MathF.Atan2(r.y, u.y)));
			}
		}

		static float Degrees(float radians) { return (radians * 180 / System.MathF.PI % 360 + 360) % 360; }

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public static class Mathf
	{
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp(t, 0, 1);
			t = -2 * t * t * t + 3 * t * t;
			return to * t + from * (1 - t);
		}
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Sqrt(float f) { return System.MathF.Sqrt(f); }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// Gives values from 0 up to but not including 1, as System.Random.NextDouble does; Unity's
		/// Random.value can also return 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		/// <summary>Edges count as inside.</summary>
		public bool Contains(Vector2 point) { return point.x >= x && point.x <= x + width && point.y >= y && point.y <= y + height; }
	}
}
