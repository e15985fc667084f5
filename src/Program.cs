using System;
using UnityEngine;

// The start: does the host's part of Unity. It builds the scenes and prefabs the scripts expect (Unity would
// load them from the scene files), loads scene 0 and runs the player loop on the commands typed on standard input.
public static class Program
{
	public static void setup()
	{
		PlayerLoop.reset();
		PlayerLoop.scenes[ApplicationLevel.CHOOSE_LEVEL] = () => { };
		PlayerLoop.scenes[ApplicationLevel.PLAY_GAME] = () => { };
		PlayerLoop.scenes[ApplicationLevel.MIDDLE] = () => { };
	}

	public static void Main(string[] args)
	{
		setup();
		PlayerPrefs.Reload();
		PlayerLoop.loadScene(ApplicationLevel.CHOOSE_LEVEL);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Device.execute(line));
		}
	}
}
