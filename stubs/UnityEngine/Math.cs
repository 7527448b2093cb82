// Stand-in for the Unity engine, not the engine: the vectors, rotations, colours, rectangles,
// Mathf and Random that the scripts use, written from what they call.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { Vector2 v = this; v.Normalize(); return v; } }
		public void Normalize () { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; } }
		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString () { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { Vector3 v = this; v.Normalize(); return v; } }
		public void Normalize () { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; z /= m; } else { x = 0; y = 0; z = 0; } }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString () { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Angles in degrees, turned about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(1, y) * Axis(0, x) * Axis(2, z);
		}
		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }

		static Quaternion Axis (int axis, float degrees) {
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, (float)Math.Cos(h));
		}

		public Vector3 eulerAngles {
			get {
				Quaternion q = Normalized(this);
				double m12 = 2 * (q.y * q.z - q.w * q.x), m02 = 2 * (q.x * q.z + q.w * q.y), m22 = 1 - 2 * (q.x * q.x + q.y * q.y);
				double m10 = 2 * (q.x * q.y + q.w * q.z), m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
				double m00 = 1 - 2 * (q.y * q.y + q.z * q.z), m20 = 2 * (q.x * q.z - q.w * q.y);
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, -m12))), ey, ez;
				if (Math.Abs(m12) < 0.99999) {
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				} else {
					ey = Math.Atan2(-m20, m00);
					ez = 0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians) {
			double d = radians * 180 / Math.PI % 360;
			if (d < 0) d += 360;
			if (d > 359.9995) d = 0;
			return (float)d;
		}

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r.magnitude < 0.5f) r = Vector3.Cross(Vector3.forward, f).normalized;
			if (r.magnitude < 0.5f) r = Vector3.right;
			Vector3 u = Vector3.Cross(f, r);
			// The columns of the rotation are r, u and f.
			double t = r.x + u.y + f.z, w, x, y, z;
			if (t > 0) {
				double s = Math.Sqrt(t + 1) * 2;
				w = s / 4; x = (u.z - f.y) / s; y = (f.x - r.z) / s; z = (r.y - u.x) / s;
			} else if (r.x > u.y && r.x > f.z) {
				double s = Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				w = (u.z - f.y) / s; x = s / 4; y = (u.x + r.y) / s; z = (f.x + r.z) / s;
			} else if (u.y > f.z) {
				double s = Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				w = (f.x - r.z) / s; x = (u.x + r.y) / s; y = s / 4; z = (f.y + u.z) / s;
			} else {
				double s = Math.Sqrt(1 + f.z - r.x - u.y) * 2;
				w = (r.y - u.x) / s; x = (f.x + r.z) / s; y = (f.y + u.z) / s; z = s / 4;
			}
			return new Quaternion((float)x, (float)y, (float)z, (float)w);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Max(0, Math.Min(1, t));
			a = Normalized(a);
			b = Normalized(b);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			double ka = 1 - t, kb = t;
			if (dot < 0.9995) {
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				ka = Math.Sin((1 - t) * angle) / sin;
				kb = Math.Sin(t * angle) / sin;
			}
			return Normalized(new Quaternion((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w)));
		}

		internal static Quaternion Normalized (Quaternion q) {
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color gray { get { return grey; } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }

		static readonly int[] perm = MakePermutation();

		static int[] MakePermutation () {
			int[] p = new int[512];
			System.Random r = new System.Random(1);
			int[] a = new int[256];
			for (int i = 0; i < 256; i++) a[i] = i;
			for (int i = 255; i > 0; i--) { int j = r.Next(i + 1); int t = a[i]; a[i] = a[j]; a[j] = t; }
			for (int i = 0; i < 512; i++) p[i] = a[i & 255];
			return p;
		}

		// Gradient noise on a lattice, smooth between its points, scaled into 0 to 1.
		public static float PerlinNoise (float x, float y) {
			int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
			float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
			float u = Fade(xf), v = Fade(yf);
			float n00 = Grad(perm[perm[xi] + yi], xf, yf), n10 = Grad(perm[perm[xi + 1] + yi], xf - 1, yf);
			float n01 = Grad(perm[perm[xi] + yi + 1], xf, yf - 1), n11 = Grad(perm[perm[xi + 1] + yi + 1], xf - 1, yf - 1);
			float n = Lerp(Lerp(n00, n10, u), Lerp(n01, n11, u), v);
			// The result is clamped into 0 to 1 here, while Unity's PerlinNoise can return values
			// slightly below 0 or above 1.
			return Math.Max(0, Math.Min(1, (n + 1) / 2));
		}

		static float Fade (float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Lerp (float a, float b, float t) { return a + (b - a) * t; }
		static float Grad (int hash, float x, float y) {
			switch (hash & 7) {
				case 0: return x + y;
				case 1: return -x + y;
				case 2: return x - y;
				case 3: return -x - y;
				case 4: return x;
				case 5: return -x;
				case 6: return y;
				default: return -y;
			}
		}
	}

	public static class Random {
		/// <summary>
		/// The fixed seed of 0 makes every run draw the same sequence until seed is set, unlike
		/// Unity, which seeds its generator differently at startup, so its draws change from run to
		/// run.
		/// </summary>
		static System.Random rng = new System.Random(0);
		public static int seed { set { rng = new System.Random(value); } }
		// The maximum is left out.
		public static int Range (int min, int max) { return max > min ? min + rng.Next(max - min) : min; }
		// The maximum can be returned.
		public static float Range (float min, float max) { return min + (float)(rng.Next() / (double)(int.MaxValue - 1)) * (max - min); }
	}
}
