// The stand-in for the Unity player, and the start: it hosts the game's scripts on the engine
// stand-in from the Splash scene, reads a command a line from standard input and prints a
// listing of the screen after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Player
{
	/// <summary>Resets the engine and starts the game at the Splash scene.</summary>
	public static void Boot ()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Start("Splash");
	}

	/// <summary>Runs one command: wait S, tap NAME, touch NAME, show or quit. Returns what is
	/// then on screen, or null for quit.</summary>
	public static string Run (string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "show";
		string argument = words.Length > 1 ? words[1].Trim() : "";
		string note = "";
		float seconds;
		if (command == "quit") return null;
		if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
		else if (command == "tap" || command == "touch") {
			GameObject target = GameObject.Find(argument);
			if (target == null) note = "nothing called '" + argument + "' is on screen\n";
			else if (command == "tap") Engine.Tap(target);
			else if (target.guiTexture != null) Engine.Touch(target.guiTexture.pixelInset.center);
			Engine.Frame();
		}
		else if (command != "show") note = "commands: wait S, tap NAME, touch NAME, show, quit\n";
		return note + Listing.Screen();
	}

	static void Main ()
	{
		Boot();
		Console.WriteLine(Listing.Screen());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string screen = Run(line);
			if (screen == null) break;
			Console.WriteLine(screen);
		}
	}
}
