using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the start's own scenes through its typed commands, with the saved data in a
/// new temporary folder, what the start prints kept in output and the engine's log dropped.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

	protected Play(string scene = "GAME")
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		Engine.quit = false;
		Input.held.Clear();
		Commands.Boot();
		if (scene != "SPLASH")
			Engine.Load(scene);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public void Dispose()
	{
		Directory.Delete(dataPath, true);
	}
}
