using System;
using System.IO;
using UnityEngine;

// A run of the game as the start joins it: saved prefs in a file of the test's own, scene 0, typed commands.
public static class Game
{
	/// <summary>
	/// The process id in the file name keeps each test process's saved prefs apart from another's.
	/// </summary>
	static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "gravitydrift-test-" + Environment.ProcessId + ".prefs");

	// A first launch, or one with these prefs already saved ("key=value" lines).
	public static void launch(params string[] savedPrefs)
	{
		PlayerPrefs.path = prefsFile;
		// With no arguments this writes an empty file, which is a first launch with nothing saved.
		File.WriteAllLines(prefsFile, savedPrefs);
		relaunch();
	}

	// The game started again on the same device: what was saved is read back.
	public static void relaunch()
	{
		Program.setup();
		PlayerPrefs.Reload();
		// what the last run left in the game's statics, which a new process starts without
		GameData.isPlay = GameData.isToLevel = false;
		GamingStorageData.reset();
		PlayerLoop.loadScene(ApplicationLevel.CHOOSE_LEVEL);
		// The menu scene gets one second of frames before a test starts driving it.
		run("wait 1");
	}

	public static string run(params string[] commands)
	{
		string shown = "";
		foreach (string command in commands) shown += Device.execute(command);
		return shown;
	}

	public static string show() { return Device.execute("show"); }

	// A finger put down where a GUITexture lies, shown or not, and held there; lift() takes it off.
	public static void press(GUITexture texture)
	{
		Rect r = texture.GetScreenRect();
		Vector2 at = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		// One frame of Began and then Stationary, so the frames after this see a finger still held
		// down.
		Input.setTouches(new Touch { fingerId = 99, position = at, phase = TouchPhase.Began });
		PlayerLoop.frame();
		Input.setTouches(new Touch { fingerId = 99, position = at, phase = TouchPhase.Stationary });
	}

	public static void lift()
	{
		// This lifts at touch 0's position, so press() must have come first.
		Input.setTouches(new Touch { fingerId = 99, position = Input.GetTouch(0).position, phase = TouchPhase.Ended });
		PlayerLoop.frame();
		// With no touches on the next frame, the finger is gone rather than left at Ended.
		Input.setTouches();
		PlayerLoop.frame();
	}

	public static T find<T>() where T : Component
	{
		// Returns the first object in scene order that has a T, or null when none has one.
		foreach (GameObject g in PlayerLoop.sceneObjects) if (g.GetComponent<T>() != null) return g.GetComponent<T>();
		return null;
	}

	public static string saved(string key)
	{
		// Reads the file rather than memory, so only what the game has written counts. The "="
		// keeps one key from matching another that starts with it. Null when the key is absent.
		foreach (string line in File.ReadAllLines(prefsFile)) if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
		return null;
	}
}
