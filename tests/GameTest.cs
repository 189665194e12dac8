using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with nothing saved, and plays the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Scenes.Register();
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>
	/// What the game printed so far.
	/// </summary>
	protected string Output { get { return output.ToString(); } }

	protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

	/// <summary>
	/// Builds the scene of that build index and runs its first frame.
	/// </summary>
	protected static void Open(int buildIndex)
	{
		SceneManager.LoadScene(buildIndex);
		Engine.Frame();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Commands.Run(line);
		}
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
