// Stand-in for the Unity engine (UnityEngine): the vector, rectangle, matrix and number helpers that
// the scripts of src/ call, and only those. It is not the engine; see README.md.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		/// <summary>The unsigned angle in degrees, 0 to 180; 0 when either vector is zero.</summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			float lengths = from.magnitude * to.magnitude;
			if (lengths < 1e-15f) return 0;
			return MathF.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1f, 1f)) * 180 / MathF.PI;
		}
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Numerics.Vector3 v => new Numerics.Vector3(x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => v.Length();
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.v + b.v);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.v - b.v);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.v * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##}, {w:0.##})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Matrix4x4
	{
		internal Numerics.Matrix4x4 m;
		public static Matrix4x4 identity => new Matrix4x4 { m = Numerics.Matrix4x4.Identity };
		/// <summary>
		/// Unlike Unity's MultiplyPoint, this one does not divide by the resulting w. It agrees
		/// with Unity only for affine matrices.
		/// </summary>
		public Vector3 MultiplyPoint(Vector3 point) => new Vector3(Numerics.Vector3.Transform(point.v, m));
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, unlike Unity's Random.value, whose range includes 1.0.
		/// </summary>
		public static float value => (float)source.NextDouble();
	}
}
