// The start: loads the scene SanPang (or the one named on the command line), runs the frames and turns
// the commands typed on standard input into touches, printing what changed on screen after each one.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

public class Game
{
	Dictionary<string, string> shown = new Dictionary<string, string>();

	public Game(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.Step();
	}

	public bool Ended { get { return Engine.Ended; } }

	// click NAME, tap, wait SECONDS, escape, pause, resume, gui LABEL, send OBJECT METHOD [ARG]
	public void Run(string command)
	{
		string[] words = command.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		string rest = command.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
		case "click":
			Click(rest);
			break;
		case "tap":
			Engine.Tap();
			break;
		case "wait":
			Engine.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
			break;
		case "escape":
			Engine.KeyDown(KeyCode.Escape);
			break;
		case "pause":
		case "resume":
			Engine.Pause(words[0] == "pause");
			break;
		case "gui":
			Engine.ClickGui(rest);
			break;
		case "send":
			GameObject target = words.Length > 2 ? GameObject.Find(words[1]) : null;
			if (target == null) Console.WriteLine("no active object " + (words.Length > 1 ? words[1] : string.Empty));
			else target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
			break;
		default:
			Console.WriteLine("unknown command: " + command);
			break;
		}
	}

	// Presses the active button of that name for one frame, releases it, then waits 0.1 s.
	public void Click(string name)
	{
		foreach (tk2dUIItem button in Object.FindObjectsOfType(typeof(tk2dUIItem)))
			if (button.name == name)
			{
				button.Press();
				Engine.Step();
				button.Release();
				Engine.Wait(0.1f);
				return;
			}
		Console.WriteLine("no active button " + name);
	}

	// What shows now, by path: a text, a sprite, a bar's size, an animation clip that plays.
	public static Dictionary<string, string> Screen()
	{
		var screen = new Dictionary<string, string>();
		foreach (MonoBehaviour shown in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			string path = shown.name;
			for (Transform t = shown.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			if (shown is tk2dTextMesh text) screen[path] = text.text;
			else if (shown is tk2dTiledSprite bar) screen[path] = bar.dimensions.x.ToString("0", CultureInfo.InvariantCulture) + "x" + bar.dimensions.y.ToString("0", CultureInfo.InvariantCulture);
			else if (shown is tk2dBaseSprite sprite && sprite.CurrentSprite.name != string.Empty) screen[path] = sprite.CurrentSprite.name;
			else if (shown is tk2dSpriteAnimator animator && animator.Playing) screen[path + " anim"] = animator.CurrentClipName;
		}
		return screen;
	}

	// The lines for what appeared or changed since the last call, and "- path" for what went away.
	public List<string> Changes()
	{
		var now = Screen();
		var lines = new List<string>();
		foreach (var pair in now)
			if (!shown.TryGetValue(pair.Key, out string before) || before != pair.Value) lines.Add(pair.Key + ": " + pair.Value);
		foreach (var path in shown.Keys)
			if (!now.ContainsKey(path)) lines.Add("- " + path);
		shown = now;
		return lines;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		var game = new Game(args.Length > 0 ? args[0] : "SanPang");
		Print(game.Changes());
		string line;
		while (!game.Ended && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			game.Run(line);
			Print(game.Changes());
		}
		if (!game.Ended) Application.Quit();
	}

	static void Print(List<string> lines)
	{
		foreach (string line in lines) Console.WriteLine(line);
	}
}
