// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Mathf, Rect, Color,
// Random, Ray, Bounds): only what the scripts call, the math handed on to System.Numerics.
using Num = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return ((Num.Vector3)this).Length(); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static implicit operator Num.Vector3(Vector3 v) { return new Num.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		/// <summary>
		/// Drops trailing zeros, as in (1, 0, 0), where Unity prints a fixed count of decimals.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Degrees, applied z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			const float rad = (float)(System.Math.PI / 180);
			return Num.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad);
		}

		/// <summary>The rotation whose forward (+z) is the given direction, kept upright.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			// A zero forward gives NaN components here, where Unity returns identity and logs a
			// message.
			Num.Vector3 f = Num.Vector3.Normalize(forward);
			Num.Vector3 right = Num.Vector3.Cross(Num.Vector3.UnitY, f);
			right = right.LengthSquared() < 1e-8f ? Num.Vector3.UnitX : Num.Vector3.Normalize(right);
			Num.Vector3 up = Num.Vector3.Cross(f, right);
			return Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(
				right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			return Num.Quaternion.Slerp(a, b, Mathf.Clamp01(t));
		}

		/// <summary>Angles in degrees, 0 to 360, such that Euler(x, y, z) gives this rotation.</summary>
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward;
				Vector3 u = this * Vector3.up;
				Vector3 r = this * new Vector3(1, 0, 0);
				const float deg = (float)(180 / System.Math.PI);
				return new Vector3(Wrap((float)System.Math.Asin(Mathf.Clamp(-f.y, -1, 1)) * deg),
					Wrap(Mathf.Atan2(f.x, f.z) * deg), Wrap(Mathf.Atan2(r.y, u.y) * deg));
			}
		}

		static float Wrap(float angle) { return (angle % 360 + 360) % 360; }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return (Num.Quaternion)a * (Num.Quaternion)b; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Num.Vector3.Transform(v, q); }

		public static implicit operator Num.Quaternion(Quaternion q) { return new Num.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(Num.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
	}

	public static class Mathf {
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		/// <summary>Lerp between angles in degrees, the short way round.</summary>
		public static float LerpAngle(float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Clamp01(t);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#} x {3:0.#})", x, y, width, height); }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct Bounds {
		public Vector3 center;
	}

	public static class Random {
		/// <summary>
		/// Seeded with 0 and using System.Random's sequence, so every run draws the same numbers;
		/// Unity picks its own seed at start and uses another generator.
		/// </summary>
		private static System.Random generator = new System.Random(0);

		public static void InitState(int seed) { generator = new System.Random(seed); }

		/// <summary>An int from min up to max - 1.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }

		/// <summary>
		/// Never returns max here, as NextDouble stays below 1; Unity's float Range can return max
		/// as well.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
}
