using StandIn;
using UnityEngine;
using Xunit;

// Issue 6 (jobs B39-B47) and level 7's items (A9 wallet card): level 7's task windows, opened from the level's view as the player does.
[Collection("Host")]
public class PuzzlesLevel7Tests
{
	// Enters level 7, picks up the named items in the room and taps the trigger.
	static void Open(string trigger, params string[] items)
	{
		Play.Start();
		Play.EnterLevel(7);
		foreach (string item in items)
			Play.Tap("Room/" + item);
		Play.Tap("Room/" + trigger);
	}

	// Selects the item in the inventory and taps the task's ItemRequireScreen with it.
	static void Use(string task, QuestItemType type)
	{
		Host.Tap(InventaryPanelUI.GetInventaryItem(type).gameObject);
		Play.Tap(task + "/ItemRequireScreen");
	}

	static void Press(string task, string presses)
	{
		for (int i = 0; i < presses.Length; i++)
			for (int n = presses[i] - '0'; n > 0; n--)
				Play.Tap(task + "/Buttons/Button_" + (i + 1));
	}

	static void Drag(string path, float dx, float dy)
	{
		Host.Drag(Host.Find(path), new Vector2(dx, dy));
		Host.RunFrames(30);
	}

	static void AssertDone(string task, QuestStep step, bool done)
	{
		Host.RunSeconds(2.5f);
		Assert.Equal(done, ClientDataVo.userData.isQuestStepCompleted(step));
		Assert.Equal(!done, Play.Shown(task));
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("Lock1973", QuestStep.LEVEL_7_LOCK_1973_TASK, "1973")]
	[InlineData("TrianglesLock", QuestStep.LEVEL_7_TRIANGLES_LOCK_TASK, "3816")]
	public void B39_B42_CodeLocksOpenOnTheirCode(string name, QuestStep step, string code)
	{
		Open(name);
		Press(name + "Task", code.Substring(0, 1));
		AssertDone(name + "Task", step, false);
		Press(name + "Task", "0" + code.Substring(1));
		AssertDone(name + "Task", step, true);
	}

	[Fact]
	public void B40_LockGb24OpensWithAllRingsAtZero()
	{
		Open("LockGb24", "PaperBall");
		for (int i = 1; i <= 3; i++)
			Drag("LockGb24Task/DragArea/Grip_" + i, -25 - 50 * i, -25 - 50 * i);
		Drag("LockGb24Task/DragArea/Grip_4", -225, 225);
		AssertDone("LockGb24Task", QuestStep.LEVEL_7_LOCK_GB24_TASK, false);
		Drag("LockGb24Task/DragArea/Grip_4", -450, 0);
		AssertDone("LockGb24Task", QuestStep.LEVEL_7_LOCK_GB24_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_7_PAPER_BALL));
	}

	[Fact]
	public void B41_OfficeAlarmTakesItsCode()
	{
		Open("OfficeAlarm", "AlarmCodePaper");
		foreach (string code in new[] { "1234", "2468" })
		{
			Play.Tap("OfficeAlarmTask/ClearButton");
			foreach (char key in code)
				Play.Tap("OfficeAlarmTask/NumberButtons/Key_" + key);
			Play.Tap("OfficeAlarmTask/EnterButton");
			AssertDone("OfficeAlarmTask", QuestStep.LEVEL_7_OFFICE_ALARM_TASK, code == "2468");
		}
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_7_ALARM_CODE_PAPER));
	}

	[Fact]
	public void B43_SymbolsOpenOnTheirSymbols()
	{
		Open("Symbols", "PrintedPaper", "CartridgeTop");
		Use("SymbolsTask", QuestItemType.LEVEL_7_CARTRIDGE_SYMBOLS_TOP);
		Assert.False(Play.Shown("SymbolsTask/ItemRequireScreen"));
		int[] symbols = { 31, 29, 6, 23 };
		for (int i = 0; i < 4; i++)
			for (int n = 0; n < symbols[i]; n++)
				Play.Tap("SymbolsTask/Buttons/Button_" + (i + 1));
		AssertDone("SymbolsTask", QuestStep.LEVEL_7_SYMBOLS_TASK, false);
		Play.Tap("SymbolsTask/Buttons/Button_4");
		AssertDone("SymbolsTask", QuestStep.LEVEL_7_SYMBOLS_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_7_PRINTED_PAPER));
	}

	// The lasers can win only after the lightboard's films are turned right; a sixth block takes no tap.
	[Fact]
	public void B44_B46_LightboardThenLasers()
	{
		Open("Lasers");
		foreach (int block in new[] { 3, 9, 11, 13, 17 })
			Play.Tap("LaserBlock(Clone)#" + (block + 1));
		Assert.False(Host.Tap(Host.Find("LaserBlock(Clone)#2")));
		AssertDone("LasersTask", QuestStep.LEVEL_7_LASERS_TASK, false);
		Play.Tap("LasersTask/CloseButton");
		foreach (string film in new[] { "FilmRed", "FilmBlue", "FilmGreen", "FilmYellow" })
			Play.Tap("Room/" + film);
		Play.Tap("Room/ArchiveLightboard");
		for (var film = QuestItemType.LEVEL_7_FILM_RED; film <= QuestItemType.LEVEL_7_FILM_YELLOW; film++)
			Use("ArchiveLightboardTask", film);
		foreach (string button in new[] { "Blue", "Green", "Green", "Red", "Yellow", "Yellow" })
			Play.Tap("ArchiveLightboardTask/" + button + "Button");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION));
		Play.Tap("ArchiveLightboardTask/YellowButton");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION));
		Play.Tap("ArchiveLightboardTask/CloseButton");
		Play.Tap("Room/Lasers");
		Assert.True(Play.Shown("LasersTask/Dot_1"));
		Play.Tap("LaserBlock(Clone)#18");
		Play.Tap("LaserBlock(Clone)#18");
		AssertDone("LasersTask", QuestStep.LEVEL_7_LASERS_TASK, true);
	}

	// Box 0 goes 3 -> 0 (top-left driver) -> 1 (right-top driver); a tap during the move and a blocked driver do nothing.
	[Fact]
	public void B45_ToolboxKeySlidesTheBoxHome()
	{
		Open("ToolboxKey", "ToolboxKeyRight");
		Use("ToolboxKeyTask", QuestItemType.LEVEL_7_TOOLBOX_KEY_RIGHT);
		Play.Tap("ToolboxKeyTask/TopLeft");
		Play.Tap("ToolboxKeyTask/RightTop");
		Host.RunSeconds(2);
		Play.Tap("ToolboxKeyTask/RightBottom");
		AssertDone("ToolboxKeyTask", QuestStep.LEVEL_7_TOOLBOX_KEY_TASK, false);
		Assert.Equal(new Vector3(-100, 100, 0), Host.Find("ToolboxKeyTask/Box_0").transform.localPosition);
		Play.Tap("ToolboxKeyTask/RightTop");
		AssertDone("ToolboxKeyTask", QuestStep.LEVEL_7_TOOLBOX_KEY_TASK, true);
	}

	// Hands at (11, 4), button 1; then (6, 5), button 2. A miss shows up at button 2 and goes back to stage 1.
	// The solved clock opens the way out, which completes the level.
	[Fact]
	public void B47_ClockTakesTwoTimesAndOpensTheWayOut()
	{
		Open("Clock/OpenButton");
		Drag("ClockTask/DragArea/Grip_1", -13.4f, -50);
		Drag("ClockTask/DragArea/Grip_2", -375, 216.5f);
		Play.Tap("ClockTask/Task1Button");
		Drag("ClockTask/DragArea/Grip_1", -186.6f, -50);
		Play.Tap("ClockTask/Task2Button");
		AssertDone("ClockTask", QuestStep.LEVEL_7_CLOCK_TASK, false);
		Assert.True(Play.Shown("ClockTask/Task1Button"));
		Drag("ClockTask/DragArea/Grip_1", -186.6f, 50);
		Play.Tap("ClockTask/Task1Button");
		Drag("ClockTask/DragArea/Grip_1", -186.6f, -50);
		Drag("ClockTask/DragArea/Grip_2", -33.5f, 125);
		Play.Tap("ClockTask/Task2Button");
		AssertDone("ClockTask", QuestStep.LEVEL_7_CLOCK_TASK, true);
		Play.Tap("ClockOpen/Exit");
		Assert.True(Play.Shown("GameCompletePanel"));
		Assert.True(ClientDataVo.userData.IsLevelCompleted(7));
	}

	[Fact]
	public void A9_WalletCardLiftsThenIsTaken()
	{
		Play.Start();
		Play.EnterLevel(7);
		Play.Tap("Room/WalletCard");
		Assert.True(Play.Shown("Room/WalletCard"));
		Assert.False(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_7_MAGNET_CARD));
		Play.Tap("Room/WalletCard");
		Assert.False(Play.Shown("Room/WalletCard"));
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_7_MAGNET_CARD));
		Assert.NotNull(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_7_MAGNET_CARD));
		Assert.Empty(Host.Errors);
	}
}
