// Stand-in for the Unity engine, not the engine: the math types the scripts use, handing on to
// System.Numerics. Left-handed as Unity is: +x right, +y up, +z forward.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 num => new N.Vector3(x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => num.Length();
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		/// <summary>
		/// Only Vector3 * float is defined here; Unity also defines float * Vector3.
		/// </summary>
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a.num, b.num);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		/// <summary>Turns current toward target by at most maxRadiansDelta, its length toward
		/// target's by at most maxMagnitudeDelta.</summary>
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float from = current.magnitude, to = target.magnitude;
			float length = from + System.Math.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta);
			float angle = (float)System.Math.Acos(System.Math.Clamp(Dot(current.normalized, target.normalized), -1f, 1f));
			if (angle <= maxRadiansDelta || from < 1e-5f) return target.normalized * length;
			N.Vector3 axis = N.Vector3.Cross(current.num, target.num);
			if (axis.LengthSquared() < 1e-10f) axis = N.Vector3.Cross(current.num, System.Math.Abs(current.y) < 0.9f ? N.Vector3.UnitY : N.Vector3.UnitX);
			var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), maxRadiansDelta);
			return new Vector3(N.Vector3.Transform(current.num, turn)).normalized * length;
		}
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		const float Rad = (float)(System.Math.PI / 180);

		/// <summary>Rotates z degrees around z, then x around x, then y around y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0, 1)));

		/// <summary>The rotation whose +z is forward and whose +y leans to world up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 z = forward.num;
			if (z.LengthSquared() < 1e-10f) return identity;
			z = N.Vector3.Normalize(z);
			N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x.LengthSquared() < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			N.Vector3 y = N.Vector3.Cross(z, x);
			var m = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion r, Vector3 v) => new Vector3(N.Vector3.Transform(v.num, r.q));
	}

	/// <summary>
	/// Holds only Abs and Clamp of Unity's Mathf.
	/// </summary>
	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
		public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x:0}, {y:0}, {width:0}, {height:0})";
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	/// <summary>Repeatable: a fixed seed, so runs repeat.</summary>
	public static class Random
	{
		static System.Random random = new System.Random(1);
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
	}
}
