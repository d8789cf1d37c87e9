using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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
		GameManager.bestScore = 0;
		GameManager.isFirstGameToday = true;
		ObstacleMoove.DownSpeed = 0;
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

	protected static GameObject Named(string name) { return Engine.Objects.First(o => o.name == name); }
	protected static string TextOf(string name) { return Named(name).GetComponent<Text>().text; }
	protected static T Find<T>() { return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null); }
	protected static bool MovedIn(GEAnim anim) { return anim.transform.position == anim.m_MoveIn.EndPos; }
	protected static bool MovedOut(GEAnim anim) { return anim.transform.position == anim.m_MoveOut.EndPos; }
	protected static List<ObstacleMoove> Obstacles() { return Engine.Objects.Select(o => o.GetComponent<ObstacleMoove>()).Where(o => o != null).ToList(); }
	protected static Vector3 PlayerAt { get { return Scenes.player.transform.position; } }

	protected void StartRun()
	{
		Frames(1);
		Run("start");
	}

	/// <summary>
	/// Moves the player off the pipe, where nothing falls on it.
	/// </summary>
	protected static void Away()
	{
		Scenes.player.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>
	/// Runs frames with every obstacle put away, so that none ends the run.
	/// </summary>
	protected static void Safe(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			foreach (ObstacleMoove obstacle in Obstacles())
			{
				obstacle.gameObject.SetActive(false);
				UnityEngine.Object.Destroy(obstacle.gameObject);
			}
			Engine.Frame();
		}
	}

	/// <summary>
	/// Puts the player under each falling pill until it has picked up that many in this run.
	/// </summary>
	protected static void Catch(int pills)
	{
		for (int i = 0; i < 3600 && GameManager.numberOfPillsInThisGame < pills; i++)
		{
			GameObject pill = Engine.Objects.FirstOrDefault(o => o.tag == "ballz" && o.transform.position.y < 1.5f);
			if (pill != null)
				Scenes.player.transform.position = new Vector3(pill.transform.position.x, 0, pill.transform.position.z);
			Safe(1 / 60f);
		}
	}

	/// <summary>
	/// Puts the player on the first obstacle that comes down to its height.
	/// </summary>
	protected static void Die()
	{
		for (int i = 0; i < 3600 && !GameManager.defeat; i++)
		{
			GameObject hit = Engine.Objects.FirstOrDefault(o => o.tag == "obstacle" && Mathf.Abs(o.transform.position.y) < 0.3f);
			if (hit != null)
				Scenes.player.transform.position = new Vector3(hit.transform.position.x, 0, hit.transform.position.z);
			Engine.Frame();
		}
	}

	public void Dispose()
	{
		Directory.Delete(dataPath, true);
	}
}
