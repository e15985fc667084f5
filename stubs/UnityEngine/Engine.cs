// Stand-in for Unity: Time, Input, Screen, Application, PlayerPrefs, Resources, Debug, LayerMask.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static int frameCount;

		internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; fixedDeltaTime = 0.02f; timeScale = 1; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, E, R, F2, F9, F10 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// The device's side: a key goes down for this frame, stays held, or is let go.
		public static void press(KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
		public static void setTouches(params Touch[] list) { touches.Clear(); touches.AddRange(list); }

		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touches.Clear(); acceleration = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// Width defaults to 800 and can be set, while height is fixed at 480; Unity reports the
		/// current window's size in both.
		/// </summary>
		public static int width = 800; // a test may play a smaller device
		public static int height { get { return 480; } }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool quit;

		public static void LoadLevel(int index) { PlayerLoop.RequestLevel(index); }
		public static void Quit() { quit = true; }
	}

	public static class PlayerPrefs
	{
		public static string path = "gravitydrift.prefs";
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		public static int GetInt(string key, int defaultValue) { string v; return values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, inv, out int i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { string v; return values.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, inv, out float f) ? f : defaultValue; }
		public static string GetString(string key, string defaultValue) { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(inv); }
		public static void SetFloat(string key, float value) { values[key] = value.ToString("R", inv); }
		public static void SetString(string key, string value) { values[key] = value; }

		// One line a key: key=value, written on Save.
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			// The file is written only here and read back only by Reload, whereas Unity also
			// writes its prefs out when the application quits.
			File.WriteAllLines(path, lines);
		}

		internal static void Clear() { values.Clear(); }

		// What a device holds after a restart: the saved file, or nothing.
		public static void Reload()
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			Object asset;
			if (PlayerLoop.assets.TryGetValue(path, out asset) && asset) return asset;
			asset = PlayerLoop.LoadPrefab(path);
			string file = Path.Combine(folder, path + ".txt");
			if (asset == null && File.Exists(file)) asset = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			if (asset != null) PlayerLoop.assets[path] = asset;
			return asset;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }

		internal static readonly HashSet<string> logged = new HashSet<string>();

		// A script's exception: its message and where it was thrown, once.
		public static void LogException(Exception e)
		{
			string[] trace = (e.StackTrace ?? "").Split('\n');
			string text = e.GetType().Name + ": " + e.Message + " " + trace[0].Trim();
			// A repeat with the same type, message and first trace line is dropped, while Unity
			// logs every exception passed to it.
			if (logged.Add(text)) LogError(text);
		}
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "" };

		public static int NameToLayer(string layerName)
		{
			// An unknown name is appended as a new layer instead of giving -1 as Unity does, so
			// the first new name gets index 8, after the eight listed.
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}
}
