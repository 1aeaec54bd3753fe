using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

// What the tests do the way a player would, through the player's builders: start the game on a fresh data
// folder, enter a level, tap, look. Every test class that uses it is in the "Host" collection.
public static class Play
{
	public static readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	// Starts the game; fresh = false keeps the data folder, as a restart does.
	public static void Start(bool fresh = true)
	{
		Host.Reset();
		if (fresh && Directory.Exists(Data)) Directory.Delete(Data, true);
		Directory.CreateDirectory(Data);
		Host.PersistentDataPath = Data;
		Environment.SetEnvironmentVariable("SERVER_URL", GameServer.Start() + "service/");
		Scenes.Register();
		Scenes.LoadMain();
		Host.RunFrames(30);
	}

	// Enters a level as the menu's level choice does (UserInterface: currentLevel, then uiCloseCallback).
	public static void EnterLevel(int level)
	{
		ClientDataVo.userData.currentLevel = level;
		ClientDataVo.uiCloseCallback();
		Host.RunFrames(30);
	}

	public static void Tap(string path)
	{
		Host.Tap(Host.Find(path));
		Host.RunFrames(30);
	}

	public static bool Shown(string path)
	{
		GameObject go = Host.Find(path);
		return go != null && go.activeInHierarchy;
	}

	public static string Label(string path)
	{
		return Host.Find(path).transform.GetComponentInChildren<Text>(true).text;
	}
}
