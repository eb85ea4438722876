// Stand-in for Unity's value types and static helpers: Vector3, Quaternion, Color, Rect, Mathf, Random,
// Time (a fixed step of 1/30 s a frame) and Debug (a line on standard output).
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0) {
		}

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right {
			get { return new Vector3(1, 0, 0); }
		}

		public static Vector3 left {
			get { return new Vector3(-1, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float xMin, xMax;
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		// With ints the maximum is excluded.
		public static int Range(int min, int max) {
			return max <= min ? min : generator.Next(min, max);
		}

		// From 0 to 1, both included.
		public static float value {
			get { return generator.Next(0x1000001) / (float)0x1000000; }
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return 1f / 30; }
		}

		public static float time {
			get { return Engine.frameCount * deltaTime; }
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
