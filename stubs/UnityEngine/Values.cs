// Stand-in for the Unity engine (not Unity itself): its values, maths and small statics,
// only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float f) { return new Vector2 (a.x * f, a.y * f); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
	}

	/// <summary>A 2D stand-in: it keeps Euler angles, each in [0,360), and turns only about z.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public Quaternion (float x, float y, float z, float w) { angles = new Vector3 (0, 0, Wrap (2 * Mathf.Atan2 (z, w) * Mathf.Rad2Deg)); }
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { angles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) }; }
		public Vector3 eulerAngles { get { return angles; } }
		static float Wrap (float a) { a %= 360; return a < 0 ? a + 360 : a; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();
		public static int Range (int min, int max) { return generator.Next (min, max); }
		/// <summary>
		/// The max is never returned here, unlike Unity, whose float Range includes it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host sets the pointer: held, and where it is in world units.</summary>
	public static class Input
	{
		public static bool held;
		public static Vector3 mousePosition;
		/// <summary>
		/// The button number is ignored, so every button reads as held.
		/// </summary>
		public static bool GetMouseButton (int button) { return held; }
	}

	/// <summary>Keeps its ints in PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		static Dictionary<string, int> Read ()
		{
			if (prefs == null) {
				prefs = new Dictionary<string, int> ();
				if (File.Exists (file))
					foreach (string line in File.ReadAllLines (file))
						prefs [line.Split ('=') [0]] = int.Parse (line.Split ('=') [1]);
			}
			return prefs;
		}
		public static int GetInt (string key)
		{
			int value;
			return Read ().TryGetValue (key, out value) ? value : 0;
		}
		/// <summary>
		/// Each call writes the file at once, while Unity keeps values in memory until Save or
		/// quit.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			Read () [key] = value;
			var lines = new List<string> ();
			foreach (var pref in prefs) lines.Add (pref.Key + "=" + pref.Value);
			File.WriteAllLines (file, lines);
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame, empties the scene and builds level i.</summary>
		public static void LoadLevel (int index) { Host.pending = index; }
	}
}
