// Stand-in for Unity's stored settings, 2D physics, camera, audio and rendering parts, as far as the
// game's scripts use them. There is no screen or sound device: sounds are written as lines.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	/// <summary>Values are kept in a file, so a saved game survives a restart.</summary>
	public static class PlayerPrefs {
		public static string file = "playerprefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) {
						string[] part = line.Split('\t');
						values[part[0]] = part[1] == "i" ? (object)int.Parse(part[2]) : part[2];
					}
				return values;
			}
		}

		public static int GetInt(string key) {
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key) {
			object v;
			return Values.TryGetValue(key, out v) ? v as string ?? "" : "";
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll() {
			values = new Dictionary<string, object>();
			Save();
		}

		static void Set(string key, object value) {
			Values[key] = value;
			Save();
		}

		/// <summary>
		/// Each Set and DeleteAll rewrites the whole file at once, where Unity keeps changes in
		/// memory until PlayerPrefs.Save or the application quits.
		/// </summary>
		static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> v in values)
				lines.Add(v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public struct LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Gems" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public class BoxCollider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);

		/// <summary>Where along the segment a to b it first meets the box, from 0 to 1; -1 if it misses.</summary>
		internal float Enter(Vector2 a, Vector2 b) {
			Vector3 c = transform.position;
			float enter = 0, leave = 1;
			return Slab(a.x, b.x - a.x, c.x, size.x / 2, ref enter, ref leave)
				&& Slab(a.y, b.y - a.y, c.y, size.y / 2, ref enter, ref leave) ? enter : -1;
		}

		static bool Slab(float from, float d, float centre, float half, ref float enter, ref float leave) {
			if (d == 0) return Math.Abs(from - centre) <= half;
			float t0 = (centre - half - from) / d, t1 = (centre + half - from) / d;
			enter = Math.Max(enter, Math.Min(t0, t1));
			leave = Math.Min(leave, Math.Max(t0, t1));
			return enter <= leave;
		}
	}

	public struct RaycastHit2D {
		public BoxCollider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public class Collision2D { }

	/// <summary>Casts test the colliders of active scene objects; a cast of zero length tests one point.</summary>
	public static class Physics2D {
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) { return Cast(start, end, layerMask); }

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			return Cast(origin, new Vector2(origin.x + direction.x * 1e6f, origin.y + direction.y * 1e6f), ~(1 << 2));
		}

		/// <summary>
		/// Only collider is filled in; Unity's RaycastHit2D also reports point, normal, distance
		/// and fraction.
		/// </summary>
		static RaycastHit2D Cast(Vector2 a, Vector2 b, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (GameObject g in Engine.objects) {
				BoxCollider2D box = g.GetComponent<BoxCollider2D>();
				if (box == null || !box.enabled || (layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
				float t = box.Enter(a, b);
				if (t >= 0 && t < nearest) {
					nearest = t;
					hit.collider = box;
				}
			}
			return hit;
		}
	}

	/// <summary>An orthographic camera looking along z onto a square screen.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public int pixelWidth = 600, pixelHeight = 600;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}

		float UnitsPerPixel { get { return orthographicSize * 2 / pixelHeight; } }

		/// <summary>
		/// The ray always points along +z, whatever the camera's rotation; Unity would use the
		/// camera's forward direction.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (p.y - c.y) / UnitsPerPixel + pixelHeight / 2f, p.z - c.z);
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			Console.WriteLine("[music] play " + clip.name);
		}

		public void Stop() {
			if (isPlaying) Console.WriteLine("[music] stop");
			isPlaying = false;
		}

		/// <summary>
		/// The position is ignored; Unity plays the clip from a temporary object placed there.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("[sound] " + clip.name); }
	}

	public class ParticleSystem : Component {
		public float duration = 1;
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		/// <summary>
		/// propertyName is ignored and the main texture offset always changes, where Unity sets the
		/// named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer { }
}
