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
		int data = Array.IndexOf(args, "--data");
		Host.PersistentDataPath = Path.GetFullPath(data >= 0 && data + 1 < args.Length ? args[data + 1] : "playerdata");
		Directory.CreateDirectory(Host.PersistentDataPath);
		Environment.SetEnvironmentVariable("SERVER_URL", GameServer.Start() + "service/");
		Scenes.Register();
		Scenes.LoadMain();
		Host.RunFrames(30);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)));
			Host.RunFrames(10);
		}
		GameServer.Stop();
	}

	static string Run(string[] c)
	{
		if (c.Length == 0)
			return "";
		if (c[0] == "tree")
			return Host.Tree();
		if (c[0] == "key" && c.Length == 2 && Enum.TryParse(c[1], true, out KeyCode key))
		{
			Host.PressKey(key);
			return "ok";
		}
		if (c[0] == "wait" && c.Length == 2 && Number(c[1], out float seconds))
		{
			Host.RunSeconds(seconds);
			return "ok";
		}
		float dx = 0, dy = 0;
		if ((c[0] == "click" && c.Length == 2) || (c[0] == "drag" && c.Length == 4 && Number(c[2], out dx) && Number(c[3], out dy)))
		{
			GameObject go = Host.Find(c[1]);
			if (go == null)
				return "no such object";
			if (c[0] == "click")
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
