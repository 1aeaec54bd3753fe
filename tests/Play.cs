using System;
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What the tests do the way a player would, through the player's builders: start the game on a fresh data
// folder, enter a level, tap, look. Every test class that uses it is in the "Host" collection.
public static class Play
{
	/// <summary>
	/// The process id keeps two test processes from sharing, or deleting, each other's data folder.
	/// </summary>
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

	// Enters a level as the menu's level choice does (UserInterface: currentLevel, then uiCloseCallback), holding the
	// given items (on level 1 the paper knife ends the tutorial).
	public static void EnterLevel(int level, params QuestItemType[] held)
	{
		ClientDataVo.userData.currentLevel = level;
		foreach (QuestItemType item in held)
			ClientDataVo.userData.PickedItem(item);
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
		// A path that finds nothing counts as not shown. So does an active object under an
		// inactive parent.
		return go != null && go.activeInHierarchy;
	}

	public static string Label(string path)
	{
		// Inactive children are searched too, so a hidden label can still be read. The first Text
		// found below the object is used.
		return Host.Find(path).transform.GetComponentInChildren<Text>(true).text;
	}

	// Enters the level, picks up the named items in its main view and taps the trigger that opens a task window.
	public static void OpenTask(int level, string trigger, params string[] roomItems)
	{
		Start();
		EnterLevel(level);
		foreach (string item in roomItems)
			Tap("Room/" + item);
		Tap("Room/" + trigger);
	}

	public static void Drag(string path, float dx, float dy)
	{
		Host.Drag(Host.Find(path), new Vector2(dx, dy));
		Host.RunFrames(30);
	}

	// Turns ring n of a spinner window by the given degrees: a drag from its grip round the drag area's centre.
	public static void Turn(int ring, float degrees)
	{
		// r is measured along x only, so the grip must sit level with the centre. The drag moves
		// the grip from (r, 0) to (r cos a, r sin a). With r = 100 and 90 degrees, that is a drag
		// of (-100, 100).
		float r = Host.Find("Grip_" + ring).transform.position.x - Host.Find("DragArea").transform.position.x;
		double a = degrees * Math.PI / 180;
		Drag("Grip_" + ring, r * (float)Math.Cos(a) - r, r * (float)Math.Sin(a));
	}

	public static void Select(QuestItemType item)
	{
		// No frames run here. The Tap in Use runs them.
		Host.Tap(InventaryPanelUI.GetInventaryItem(item).gameObject);
	}

	// Selects the item in the inventory and taps the target with it.
	public static void Use(QuestItemType item, string target)
	{
		Select(item);
		Tap(target);
	}

	// The lines the game logs while run runs.
	public static List<string> Logged(Action run)
	{
		var log = new List<string>();
		// Removed in finally, so a run that throws stops adding to the list.
		Host.Output += log.Add;
		try { run(); }
		finally { Host.Output -= log.Add; }
		return log;
	}

	// Taps button i + 1 of the row counts[i] times.
	public static void Press(string row, string counts)
	{
		// Each character counts its distance from '0', so ':' means 10 taps and ';' means 11. For
		// example, "103" taps button 1 once and button 3 three times.
		for (int i = 0; i < counts.Length; i++)
			for (int n = counts[i] - '0'; n > 0; n--)
				Tap(row + (i + 1));
	}

	// A task window records its step 2 s after the deciding input, then closes; a wrong input leaves it open.
	public static void AssertDone(string task, QuestStep step, bool done)
	{
		// Half a second longer than the 2 s delay.
		Host.RunSeconds(2.5f);
		Assert.Equal(done, ClientDataVo.userData.isQuestStepCompleted(step));
		Assert.Equal(!done, Shown(task));
		Assert.Empty(Host.Errors);
	}
}

// The "Host" collection: its tests share the engine stand-in, so they run one at a time; the data folder goes when they end.
[CollectionDefinition("Host")]
public class HostCollection : ICollectionFixture<HostCollection.DataFolder>
{
	public class DataFolder : IDisposable
	{
		public void Dispose()
		{
			if (Directory.Exists(Play.Data)) Directory.Delete(Play.Data, true);
		}
	}
}
