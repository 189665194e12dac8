using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part: builds the scenes in code, starts at the main menu and plays the commands
/// read from standard input until they end or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		SceneManager.LoadScene(0);
		Engine.Frame();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Commands.Run(line);
		}
	}
}
