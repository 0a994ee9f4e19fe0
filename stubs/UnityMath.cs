// Stand-in for Unity's value types and helpers (Vector2, Vector3, Quaternion, Color, Ray, Mathf,
// Random), with what the game's scripts and the other stand-ins use.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// As in Unity, vectors closer than 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}
	}

	/// <summary>Kept as Euler angles in degrees: nothing is drawn, so the scripts only carry rotations along.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public static class Mathf {
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();
		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}
}
