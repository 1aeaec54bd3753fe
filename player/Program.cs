// The start: does the Unity player's part (data folder, server, scene, frames) and reads typed commands from stdin.
using System;
using System.Globalization;
using System.IO;
using StandIn;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		int dataIndex = Array.IndexOf(args, "--data");
		// With no --data argument, or --data as the last word, the data folder is playerdata under
		// the working directory, made absolute.
		Host.PersistentDataPath = Path.GetFullPath(dataIndex >= 0 && dataIndex + 1 < args.Length ? args[dataIndex + 1] : "playerdata");
		Directory.CreateDirectory(Host.PersistentDataPath);
		// Starts the local server and passes its base address plus service/ to the game through
		// the SERVER_URL environment variable.
		Environment.SetEnvironmentVariable("SERVER_URL", GameServer.Start() + "service/");
		Scenes.Register();
		Scenes.LoadMain();
		Host.RunFrames(30);
		string line;
		// Reads until the input ends, the word quit arrives, or the game asks to quit.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)));
			// Ten frames after each command let its effects show before the next command is read.
			Host.RunFrames(10);
		}
		GameServer.Stop();
	}

	static string Run(string[] words)
	{
		if (words.Length == 0)
			return "";
		if (words[0] == "tree")
			return Host.Tree();
		if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key))
		{
			Host.PressKey(key);
			return "ok";
		}
		if (words[0] == "wait" && words.Length == 2 && Number(words[1], out float seconds))
		{
			Host.RunSeconds(seconds);
			return "ok";
		}
		float dx = 0, dy = 0;
		// For click the number checks never run, so dx and dy stay 0; a drag whose offsets are not
		// numbers falls through to the help text.
		if ((words[0] == "click" && words.Length == 2) || (words[0] == "drag" && words.Length == 4 && Number(words[2], out dx) && Number(words[3], out dy)))
		{
			GameObject go = Host.Find(words[1]);
			if (go == null)
				return "no such object";
			if (words[0] == "click")
				return Host.Tap(go) ? "ok" : "nothing took the tap";
			return Host.Drag(go, new Vector2(dx, dy)) ? "ok" : "nothing took the drag";
		}
		return "commands: tree, click PATH, drag PATH DX DY, key NAME, wait SECONDS, quit";
	}

	static bool Number(string s, out float value)
	{
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}
}
