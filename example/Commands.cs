using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Maps the typed commands to frames, the scenes' buttons and the keyboard, and prints the screen
/// as the stand-in for the renderer.
/// </summary>
public static class Commands
{
	public static void Boot()
	{
		// Invariant culture makes "wait 1.5" parse, and the "0.00" formats print, with a dot
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Load("SPLASH");
	}

	/// <summary>
	/// Runs one command; false once the game has quit.
	/// </summary>
	public static bool Run(string line)
	{
		// Runs of spaces give no empty words, and a blank line gives none at all, so it falls to
		// the empty case.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : "";
		float seconds;
		KeyCode key;
		switch (words.Length == 0 ? "" : words[0])
		{
			case "": break;
			// A wait whose seconds don't parse, or a hold or free with an unknown key name, falls
			// to default and is reported as an unknown command.
			case "wait" when float.TryParse(argument, out seconds): Wait(seconds); Show(); break;
			case "tap": Press(Scenes.splash, s => s.passFirst()); break;
			case "start": Press(Scenes.gameManager, g => g.onStartGame()); break;
			case "pause": Press(Scenes.gameManager, g => g.onPause()); break;
			case "leaderboard": Press(Scenes.gameManager, g => g.showLeaderBoard1()); break;
			case "achievements": Press(Scenes.gameManager, g => g.showAchievement()); break;
			case "connect": Press(Scenes.gameManager, g => g.connect()); break;
			case "disconnect": Press(Scenes.gameManager, g => g.disconnect()); break;
			case "quit": Press(Scenes.gameManager, g => g.quitGame()); break;
			case "left": Press(Scenes.player, p => p.touchLeft()); break;
			case "right": Press(Scenes.player, p => p.touchRight()); break;
			case "release": Press(Scenes.player, p => { p.stopLeft(); p.stopRight(); }); break;
			case "hold" when Enum.TryParse(argument, true, out key): Input.held.Add(key); break;
			case "free" when Enum.TryParse(argument, true, out key): Input.held.Remove(key); break;
			case "ad": Press(Scenes.adManager, a => a.ShowAd()); break;
			case "skip": Press(Scenes.skip, s => s.skipThisBonusScore()); break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
		return !Engine.quit;
	}

	/// <summary>
	/// The constraint makes == the engine object's operator, so a handle whose object was destroyed
	/// with its scene counts as null here.
	/// </summary>
	static void Press<T>(T target, Action<T> press) where T : UnityEngine.Object
	{
		if (target == null)
			Console.WriteLine("no such button on this screen");
		else
			press(target);
	}

	/// <summary>
	/// Runs that many seconds of frames at 60 a second.
	/// </summary>
	public static void Wait(float seconds)
	{
		// Rounded to whole frames: 1.5 s runs 90 frames and 0.1 s runs 6. A quit stops the loop
		// early.
		for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++)
		{
			Engine.Frame();
			Scenes.AnimationEvents();
		}
	}

	/// <summary>
	/// The scene and its time, each active UI element on the screen with its content, then each
	/// active object with a collider and its position.
	/// </summary>
	public static void Show()
	{
		Console.WriteLine("== " + Engine.scene + " " + Engine.sceneTime.ToString("0.00") + " s");
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			Vector3 p = o.transform.position;
			// Objects without a RectTransform always pass. UI passes only inside the screen, edges
			// included, and with a nonzero scale, so panels that have moved out are not listed.
			bool onScreen = !(o.transform is RectTransform) || p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && o.transform.localScale != Vector3.zero;
			string content = Content(o);
			if (onScreen && content != "")
				Console.WriteLine("  " + o.name + ":" + content);
		}
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null))
			Console.WriteLine("  " + o.name + " at " + o.transform.position);
	}

	static string Content(GameObject o)
	{
		List<string> parts = new List<string>();
		Text text = o.GetComponent<Text>();
		TextMesh mesh = o.GetComponent<TextMesh>();
		Scrollbar bar = o.GetComponent<Scrollbar>();
		Image image = o.GetComponent<Image>();
		if (text != null)
			parts.Add("\"" + text.text.Replace('\n', ' ').Trim() + "\"" + Alpha(text));
		if (mesh != null)
			parts.Add("\"" + mesh.text + "\"");
		if (bar != null)
			parts.Add("size " + bar.size.ToString("0.00"));
		if (image != null)
			parts.Add("fill " + image.fillAmount.ToString("0.00") + Alpha(image));
		return string.Concat(parts.Select(part => " " + part));
	}

	static string Alpha(Graphic graphic)
	{
		return graphic.alpha < 1 ? " alpha " + graphic.alpha.ToString("0.00") : "";
	}
}
