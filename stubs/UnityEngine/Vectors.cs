// Stand-in for the Unity engine, written for this project (not Unity's code): vectors, rotation and math helpers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 left => new Vector2 (-1, 0);
		public static Vector2 right => new Vector2 (1, 0);

		public float magnitude => (float) Math.Sqrt (x * x + y * y);

		public Vector2 normalized {
			get {
				Vector2 v = this;
				v.Normalize ();
				return v;
			}
		}

		public void Normalize ()
		{
			float length = magnitude;
			this = length > 1e-5f ? this / length : new Vector2 (0, 0);
		}

		public static float Distance (Vector2 a, Vector2 b) => (a - b).magnitude;

		// Moves at most maxDistanceDelta towards the target, landing on it exactly.
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			Vector2 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0f ? target : current + toTarget / distance * maxDistanceDelta;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static Vector2 operator / (Vector2 a, float d) => new Vector2 (a.x / d, a.y / d);

		// Near-equality, as in Unity.
		public static bool operator == (Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector2 a, Vector2 b) => !(a == b);

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);

		public override bool Equals (object other) => other is Vector2 v && x == v.x && y == v.y;
		public override int GetHashCode () => HashCode.Combine (x, y);
		public override string ToString () => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float) Math.Sqrt (x * x + y * y + z * z);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		// Near-equality, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public override bool Equals (object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
		public override int GetHashCode () => HashCode.Combine (x, y, z);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);

		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;

		// A critically damped spring towards the target that settles in about smoothTime, stepped over Time.deltaTime.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2f / Math.Max (0.0001f, smoothTime);
			float dt = Time.deltaTime;
			float change = current - target;
			float decay = (float) Math.Exp (-omega * dt);
			float pull = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * pull) * decay;
			return target + (change + pull) * decay;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		/// <summary>
		/// A seed gives a different sequence here from the same seed in Unity.
		/// </summary>
		public static void InitState (int seed) => generator = new System.Random (seed);

		public static int Range (int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? generator.Next (minInclusive, maxExclusive) : minInclusive;

		/// <summary>
		/// NextDouble stays below 1, so this stub never returns maxInclusive exactly, whereas
		/// Unity's float Range can.
		/// </summary>
		public static float Range (float minInclusive, float maxInclusive) => minInclusive + (float) generator.NextDouble () * (maxInclusive - minInclusive);
	}
}
