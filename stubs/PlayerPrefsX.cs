// Stand-in for PlayerPrefsX: bools and arrays stored as PlayerPrefs values.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX {
	public static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	/// <summary>
	/// This stub keeps arrays as space-separated text, where PlayerPrefsX packs them into
	/// Base64-encoded bytes.
	/// </summary>
	public static int[] GetIntArray(string key) { return Array.ConvertAll(Split(key, ' '), int.Parse); }
	public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join(" ", values)); }

	public static Vector3[] GetVector3Array(string key) {
		return Array.ConvertAll(Split(key, ' '), v => {
			float[] c = Array.ConvertAll(v.Split(','), f => float.Parse(f, CultureInfo.InvariantCulture));
			return new Vector3(c[0], c[1], c[2]);
		});
	}

	public static void SetVector3Array(string key, Vector3[] values) {
		PlayerPrefs.SetString(key, string.Join(" ", Array.ConvertAll(values, v => Number(v.x) + "," + Number(v.y) + "," + Number(v.z))));
	}

	static string Number(float f) { return f.ToString("R", CultureInfo.InvariantCulture); }

	static string[] Split(string key, char separator) { return PlayerPrefs.GetString(key).Split(separator, StringSplitOptions.RemoveEmptyEntries); }
}
