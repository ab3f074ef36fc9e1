using System;
using Prime31;
using UnityEngine;

/// <summary>
/// Starts the game: saved data in a file of the working folder, the store's product list, the two
/// scenes, then the player's commands from standard input until it ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		P31Prefs.filePath = "saved.prefs";
		Scenes.Register();
		Scenes.Start();

		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Scenes.Command(line);
		}
	}
}
