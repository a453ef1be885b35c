// Stand-in for the Unity engine's Application, Time, Input, Debug and PlayerPrefs. The host sets
// the platform and the input of each frame; PlayerPrefs live in memory, and in one plain file when
// the host names one.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { OSXEditor = 0, Android = 11 }

	public static class Application {
		/// <summary>Set by the host: Android, or OSXEditor for the web controls.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";

		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url) { Engine.Print("[open url] " + url); }
	}

	public static class Time {
		public static float time;
		public static float timeScale = 1;
		public static int frameCount;

		/// <summary>A frame is 0.02 s of scaled time.</summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		/// <summary>Screen pixels, origin bottom-left.</summary>
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		/// <summary>This frame's touches, set by the host.</summary>
		public static Touch[] touches = new Touch[0];
		/// <summary>The keys pressed this frame, set by the host.</summary>
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static bool mouseHeld;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Print(message); }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private static string file;

		/// <summary>Keeps the values in this file, one "key, type, value" line each, loading what it holds;
		/// null keeps them in memory only. Either way it starts from what the file holds, or from none.</summary>
		public static void UseFile(string path) {
			values.Clear();
			file = path;
			if (file != null && File.Exists(file)) {
				foreach (string[] parts in File.ReadAllLines(file).Select(line => line.Split('\t')).Where(parts => parts.Length == 3)) {
					values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)parts[2];
				}
			}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string s ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value) {
			values[key] = value;
			if (file != null) {
				File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
			}
		}
	}
}
