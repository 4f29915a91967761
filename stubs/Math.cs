// Stands in for the Unity engine: Vector3, Quaternion, Mathf, Random, Rect and Color.
// Not the engine: a plain replacement with only the members that the scripts and the example call.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Euler angles in degrees, each from 0 to 360. The rotation turns about z, then x, then y,
		// so its matrix is Ry Rx Rz, whose row 1, column 2 is -sin x.
		public Vector3 eulerAngles {
			get {
				float[] m = Matrix ();
				if (Math.Abs (m[5]) < 0.99999f)
					return Degrees (Math.Asin (-m[5]), Math.Atan2 (m[2], m[8]), Math.Atan2 (m[3], m[4]));
				// Looking straight up or down, z and y turn about the same axis: all goes to y.
				return Degrees (-Math.Sign (m[5]) * Math.PI / 2, Math.Atan2 (-Math.Sign (m[5]) * m[1], m[0]), 0);
			}
			set {
				this = Times (Times (Turn (0, 1, 0, value.y), Turn (1, 0, 0, value.x)), Turn (0, 0, 1, value.z));
			}
		}

		// The rotation matrix, row by row, of this quaternion taken at unit length.
		float[] Matrix () {
			float n = x * x + y * y + z * z + w * w, s = n > 0 ? 2 / n : 0;
			return new float[] {
				1 - s * (y * y + z * z), s * (x * y - w * z), s * (x * z + w * y),
				s * (x * y + w * z), 1 - s * (x * x + z * z), s * (y * z - w * x),
				s * (x * z - w * y), s * (y * z + w * x), 1 - s * (x * x + y * y)
			};
		}

		internal Vector3 Rotate (Vector3 v) {
			float[] m = Matrix ();
			return new Vector3 (m[0] * v.x + m[1] * v.y + m[2] * v.z, m[3] * v.x + m[4] * v.y + m[5] * v.z, m[6] * v.x + m[7] * v.y + m[8] * v.z);
		}

		static Vector3 Degrees (double ax, double ay, double az) {
			return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
		}

		static float Degrees (double radians) {
			float angle = (float)(radians * 180 / Math.PI) % 360;
			if (angle < 0)
				angle += 360;
			return angle >= 360 ? 0 : angle;
		}

		static Quaternion Turn (float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		static Quaternion Times (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		// The host seeds it.
		public static int seed { set { generator = new System.Random (value); } }

		// The upper bound is excluded.
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color (1, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}
}
