// Stand-in for Unity's time, input, screen, saved settings and application calls, which the host drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape, Z }

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The host sets the pointer, the left button and the keys of each frame; there is no touch screen.
	/// </summary>
	public static class Input {
		internal static bool held, down;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get { return new Touch[0]; } }
		/// <summary>
		/// Only the left button is tracked, so other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	/// <summary>
	/// Settings kept in a text file, a line a key, so they last between runs.
	/// </summary>
	public static class PlayerPrefs {
		internal static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "shmup", "playerprefs.txt");
		static Dictionary<string, object> kept;

		static Dictionary<string, object> all {
			get {
				if (kept == null) {
					kept = new Dictionary<string, object>();
					foreach (string l in File.Exists(path) ? File.ReadAllLines(path) : new string[0]) {
						string[] p = l.Split('\t');
						kept[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
					}
				}
				return kept;
			}
		}

		internal static void Use(string file) {
			path = file;
			kept = null;
		}

		static T get<T>(string key, T defaultValue) {
			object v;
			return all.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		/// <summary>
		/// Each set rewrites the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save or quit.
		/// </summary>
		static void set(string key, object v) {
			all[key] = v;
			List<string> ls = new List<string>();
			foreach (KeyValuePair<string, object> p in kept) {
				ls.Add(p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, ls);
		}

		public static int GetInt(string key, int defaultValue) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return get(key, defaultValue); }
		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value); }
	}

	public static class Application {
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string next;
		internal static bool quit;
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The scene loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { next = name; }
		public static void Quit() { quit = true; }
		/// <summary>
		/// This only prints the link, unlike Unity, which opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}
}
