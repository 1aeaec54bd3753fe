/*
 * Exercises level 7's task windows from the room, checking quest steps, used items, object
 * positions and shown objects. Some puzzles depend on another window first: the lasers need the
 * lightboard's combination step, and the toolbox key needs its right part. Tests that animate
 * moves advance time with Host.RunSeconds between taps so that each move finishes. The clock test
 * ends by tapping the exit and checks that the level is complete.
 */
using StandIn;
using UnityEngine;
using Xunit;

// Level 7's task windows, opened from the level's view as the player does.
[Collection("Host")]
public class PuzzlesLevel7Tests
{
	[Theory]
	[InlineData("Lock1973", QuestStep.LEVEL_7_LOCK_1973_TASK, "1973")]
	[InlineData("TrianglesLock", QuestStep.LEVEL_7_TRIANGLES_LOCK_TASK, "3816")]
	public void CodeLocksOpenOnTheirCode(string name, QuestStep step, string code)
	{
		// The first digit alone leaves the lock open. Then "0" plus the rest of the code is
		// pressed, so 1973 gets "1" and then "0973".
		Play.OpenTask(7, name);
		Play.Press(name + "Task" + "/Buttons/Button_", code.Substring(0, 1));
		Play.AssertDone(name + "Task", step, false);
		Play.Press(name + "Task" + "/Buttons/Button_", "0" + code.Substring(1));
		Play.AssertDone(name + "Task", step, true);
	}

	[Fact]
	public void LockGb24OpensWithAllRingsAtZero()
	{
		Play.OpenTask(7, "LockGb24", "PaperBall");
		// Grips 1 to 3 are dragged diagonally by -25 - 50·i, which gives -75, -125 and -175 on
		// both axes.
		for (int i = 1; i <= 3; i++)
			Play.Drag("LockGb24Task/DragArea/Grip_" + i, -25 - 50 * i, -25 - 50 * i);
		// Grip 4 dragged by (-225, 225) is still wrong. A further (-450, 0) drag opens the lock
		// and consumes the paper ball.
		Play.Drag("LockGb24Task/DragArea/Grip_4", -225, 225);
		Play.AssertDone("LockGb24Task", QuestStep.LEVEL_7_LOCK_GB24_TASK, false);
		Play.Drag("LockGb24Task/DragArea/Grip_4", -450, 0);
		Play.AssertDone("LockGb24Task", QuestStep.LEVEL_7_LOCK_GB24_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_7_PAPER_BALL));
	}

	[Fact]
	public void OfficeAlarmTakesItsCode()
	{
		Play.OpenTask(7, "OfficeAlarm", "AlarmCodePaper");
		// Each code is entered after a clear. The expected step state is false for "1234" and true
		// for "2468".
		foreach (string code in new[] { "1234", "2468" })
		{
			Play.Tap("OfficeAlarmTask/ClearButton");
			foreach (char key in code)
				Play.Tap("OfficeAlarmTask/NumberButtons/Key_" + key);
			Play.Tap("OfficeAlarmTask/EnterButton");
			Play.AssertDone("OfficeAlarmTask", QuestStep.LEVEL_7_OFFICE_ALARM_TASK, code == "2468");
		}
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_7_ALARM_CODE_PAPER));
	}

	[Fact]
	public void SymbolsOpenOnTheirSymbols()
	{
		Play.OpenTask(7, "Symbols", "PrintedPaper", "CartridgeTop");
		// Putting the cartridge top in closes the item screen.
		Play.Use(QuestItemType.LEVEL_7_CARTRIDGE_SYMBOLS_TOP, "SymbolsTask/ItemRequireScreen");
		Assert.False(Play.Shown("SymbolsTask/ItemRequireScreen"));
		int[] symbols = { 31, 29, 6, 23 };
		// Button i+1 is tapped symbols[i] times. One more tap on button 4, for 24 in all, then
		// solves the task and consumes the printed paper.
		for (int i = 0; i < symbols.Length; i++)
			for (int n = 0; n < symbols[i]; n++)
				Play.Tap("SymbolsTask/Buttons/Button_" + (i + 1));
		Play.AssertDone("SymbolsTask", QuestStep.LEVEL_7_SYMBOLS_TASK, false);
		Play.Tap("SymbolsTask/Buttons/Button_4");
		Play.AssertDone("SymbolsTask", QuestStep.LEVEL_7_SYMBOLS_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_7_PRINTED_PAPER));
	}

	// The lasers can win only after the lightboard's films are turned right; a sixth block takes no tap.
	[Fact]
	public void LightboardThenLasers()
	{
		Play.OpenTask(7, "Lasers");
		// Clone numbers are the block index plus one, so blocks 3, 9, 11, 13 and 17 are #4, #10,
		// #12, #14 and #18.
		foreach (int block in new[] { 3, 9, 11, 13, 17 })
			Play.Tap("LaserBlock(Clone)#" + (block + 1));
		// Host.Tap reports whether the tap was taken, and a sixth block must refuse it.
		Assert.False(Host.Tap(Host.Find("LaserBlock(Clone)#2")));
		Play.AssertDone("LasersTask", QuestStep.LEVEL_7_LASERS_TASK, false);
		Play.Tap("LasersTask/CloseButton");
		foreach (string film in new[] { "FilmRed", "FilmBlue", "FilmGreen", "FilmYellow" })
			Play.Tap("Room/" + film);
		Play.Tap("Room/ArchiveLightboard");
		// The films are used in enum order from red to yellow, so the four film items must be
		// consecutive values.
		for (var film = QuestItemType.LEVEL_7_FILM_RED; film <= QuestItemType.LEVEL_7_FILM_YELLOW; film++)
			Play.Use(film, "ArchiveLightboardTask/ItemRequireScreen");
		// Blue, two greens, red and two yellows are not the combination. A third yellow completes
		// it.
		foreach (string button in new[] { "Blue", "Green", "Green", "Red", "Yellow", "Yellow" })
			Play.Tap("ArchiveLightboardTask/" + button + "Button");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION));
		Play.Tap("ArchiveLightboardTask/YellowButton");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION));
		Play.Tap("ArchiveLightboardTask/CloseButton");
		// Reopening the lasers after the combination shows Dot_1. Two taps on block #18 then solve
		// them.
		Play.Tap("Room/Lasers");
		Assert.True(Play.Shown("LasersTask/Dot_1"));
		Play.Tap("LaserBlock(Clone)#18");
		Play.Tap("LaserBlock(Clone)#18");
		Play.AssertDone("LasersTask", QuestStep.LEVEL_7_LASERS_TASK, true);
	}

	// The jammed columns, the pushed-in left drivers and a tap during a move do nothing; box 0 goes right past its
	// place and back, box 1 right.
	[Fact]
	public void ToolboxKeySlidesTheBoxesHome()
	{
		Play.OpenTask(7, "ToolboxKey", "ToolboxKeyRight");
		Play.Use(QuestItemType.LEVEL_7_TOOLBOX_KEY_RIGHT, "ToolboxKeyTask/ItemRequireScreen");
		Play.Tap("ToolboxKeyTask/TopLeft");
		Play.Tap("ToolboxKeyTask/LeftTop");
		Play.Tap("ToolboxKeyTask/RightTop");
		Play.Tap("ToolboxKeyTask/RightCenter");
		// Each move runs for 2 seconds before the next tap, because a tap during a move is
		// ignored.
		Host.RunSeconds(2);
		Play.Tap("ToolboxKeyTask/RightTop");
		Host.RunSeconds(2);
		Play.Tap("ToolboxKeyTask/RightCenter");
		Play.AssertDone("ToolboxKeyTask", QuestStep.LEVEL_7_TOOLBOX_KEY_TASK, false);
		// After these moves, box 0 sits at (100, 100, 0) and the task is still open. The LeftTop
		// driver then finishes it.
		Assert.Equal(new Vector3(100, 100, 0), Host.Find("ToolboxKeyTask/Box_0").transform.localPosition);
		Play.Tap("ToolboxKeyTask/LeftTop");
		Play.AssertDone("ToolboxKeyTask", QuestStep.LEVEL_7_TOOLBOX_KEY_TASK, true);
	}

	// Hands at (11, 4), button 1; then (6, 5), button 2. A miss shows up at button 2 and goes back to stage 1.
	// The solved clock opens the way out, which completes the level.
	[Fact]
	public void ClockTakesTwoTimesAndOpensTheWayOut()
	{
		Play.OpenTask(7, "Clock/OpenButton");
		Play.Drag("ClockTask/DragArea/Grip_1", -13.4f, -50);
		Play.Drag("ClockTask/DragArea/Grip_2", -375, 216.5f);
		Play.Tap("ClockTask/Task1Button");
		Play.Drag("ClockTask/DragArea/Grip_1", -186.6f, -50);
		Play.Tap("ClockTask/Task2Button");
		// The second stage fails with grip 1 in the wrong place, and Task1Button shows again for a
		// new first stage.
		Play.AssertDone("ClockTask", QuestStep.LEVEL_7_CLOCK_TASK, false);
		Assert.True(Play.Shown("ClockTask/Task1Button"));
		Play.Drag("ClockTask/DragArea/Grip_1", -186.6f, 50);
		Play.Tap("ClockTask/Task1Button");
		Play.Drag("ClockTask/DragArea/Grip_1", -186.6f, -50);
		Play.Drag("ClockTask/DragArea/Grip_2", -33.5f, 125);
		Play.Tap("ClockTask/Task2Button");
		Play.AssertDone("ClockTask", QuestStep.LEVEL_7_CLOCK_TASK, true);
		// Tapping the exit after the clock opens shows the game-complete panel and completes level
		// 7.
		Play.Tap("ClockOpen/Exit");
		Assert.True(Play.Shown("GameCompletePanel"));
		Assert.True(ClientDataVo.userData.IsLevelCompleted(7));
	}
}
