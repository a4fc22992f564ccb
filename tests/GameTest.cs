using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh with its own PlayerPrefs file, and drives the
// levels that the player builds with the player's own commands.
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Host.Reset();
		Host.LevelBuilder = Levels.Build;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Console.SetIn(new StringReader(""));
		File.Delete(prefs);
	}

	protected string Printed { get { return output.ToString(); } }

	// Stores the given key and value pairs, opens the level and runs its first frame.
	protected static void Open(int level, params object[] keysAndValues)
	{
		for (int i = 0; i < keysAndValues.Length; i += 2)
			PlayerPrefs.SetInt((string)keysAndValues[i], (int)keysAndValues[i + 1]);
		Host.LoadLevel(level);
		Host.Frame();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static GameObject Obj(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Text(string name)
	{
		return Obj(name).GetComponent<UnityEngine.UI.Text>().text;
	}
}
