// The host's part: boots the game and reads one command a line until the input ends or the game
// quits. Progress is kept in ballet-prefs.txt in the working folder, as a phone keeps it.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		PlayerPrefs.file = "ballet-prefs.txt";
		PlayerPrefs.Load();
		Console.WriteLine(Host.Help);
		Host.Boot();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Host.Command(line);
			PlayerPrefs.Save();
		}
		PlayerPrefs.Save();
	}
}
