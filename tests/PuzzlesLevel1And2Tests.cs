using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 5 (jobs B1-B10) and level 2 of issue 4 (its view, A10's door keys and cupboard): each puzzle opened from its level's view.
[Collection("Host")]
public class PuzzlesLevel1And2Tests
{
	// Enters the level with the tutorial over (level 1) and the given items held or already used.
	static void Enter(int level, QuestItemType[] held, params QuestItemType[] used)
	{
		Play.Start();
		ClientDataVo.userData.currentLevel = level;
		foreach (QuestItemType item in held)
			ClientDataVo.userData.PickedItem(item);
		foreach (QuestItemType item in used)
			ClientDataVo.userData.UseItem(item);
		Play.EnterLevel(level);
	}

	static readonly QuestItemType[] Knife = { QuestItemType.LEVEL_1_PAPER_KNIFE };

	static void Turn(int ring, float degrees)
	{
		GameObject grip = Host.Find("Grip_" + ring);
		float r = grip.transform.position.x - Host.Find("DragArea").transform.position.x;
		double a = degrees * Math.PI / 180;
		Host.Drag(grip, new Vector2(r * (float)Math.Cos(a) - r, r * (float)Math.Sin(a)));
		Host.RunFrames(30);
	}

	// The deciding input (a Play.Tap or a Turn) ran 1 s; the step is recorded 2 s after it, then the window closes.
	static void AssertDone(string task, QuestStep step, bool done)
	{
		Host.RunSeconds(1.2f);
		Assert.Equal(done, ClientDataVo.userData.isQuestStepCompleted(step));
		Assert.Equal(!done, Play.Shown(task));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void B1_ToolboxOpensWhenEveryRingIsInPlace()
	{
		Enter(1, Knife);
		Play.Tap("GuiControls/LeftButton");
		Play.Tap("Altar/Toolbox");
		Turn(1, 225); Turn(2, 30); Turn(3, 240);
		AssertDone("ToolboxTask", QuestStep.LEVEL_1_STEP_TOOLBOX, false);
		Turn(4, 225);
		AssertDone("ToolboxTask", QuestStep.LEVEL_1_STEP_TOOLBOX, true);
	}

	[Fact]
	public void B2_SafeOpensOnTheWallCode()
	{
		Enter(1, Knife, QuestItemType.LEVEL_1_FLASHLIGHT_ON);
		Play.Tap("GuiControls/RightButton");
		string code = ClientDataVo.userData.safeCode, taps = "";
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(code.Substring(i, 1), Host.Find("SafeCode_" + (i + 1)).GetComponent<Image>().sprite.name);
			taps += (char)('0' + (code[i] - "3814"[i] + (i < 3 ? 10 : 9)) % 10);
		}
		Play.Tap("Safe/OpenButton");
		Play.Press("SafeTask/Buttons/Button_", taps);
		AssertDone("SafeTask", QuestStep.LEVEL_1_STEP_SAFE, false);
		Play.Tap("SafeTask/Buttons/Button_4");
		AssertDone("SafeTask", QuestStep.LEVEL_1_STEP_SAFE, true);
	}

	[Fact]
	public void B3_DoorLockTakesKuroitvasOnlyWithThePasswordPaper()
	{
		Enter(1, Knife);
		Play.Tap("GuiControls/RightButton");
		Play.Tap("ExitDoor/OpenButton");
		Play.Press("DoorLockTask/Buttons/Letter_", "2924406:3");
		AssertDone("DoorLockTask", QuestStep.LEVEL_1_STEP_FINAL_TASK, false);
		ClientDataVo.userData.PickedItem(QuestItemType.LEVEL_1_PASSWORD_PAPER);
		Play.Press("DoorLockTask/Buttons/Letter_", ";");
		AssertDone("DoorLockTask", QuestStep.LEVEL_1_STEP_FINAL_TASK, true);
		Host.RunSeconds(2);
		Assert.True(Play.Shown("GameCompletePanel"));
	}

	[Fact]
	public void B4_WiresOpenWhenEveryDisplayReachesItsSum()
	{
		Enter(1, Knife, QuestItemType.LEVEL_1_SCREWDRIVER, QuestItemType.LEVEL_1_WIRE);
		Play.Tap("GuiControls/LeftButton");
		Play.Tap("Fusebox/OpenButton");
		Play.Tap("FuseboxOpen/Wires");
		void Wire(int from, int to) { Play.Tap("WireTask/OutDisplays/Out_" + from); Play.Tap("WireTask/InDisplay/In_" + to); }
		Wire(1, 1);
		Assert.True(Play.Shown("In_1/RedBg"));
		Play.Tap("WireTask/OutDisplays/Out_1");
		foreach (var (from, to) in new[] { (2, 1), (4, 1), (5, 1), (1, 2), (3, 2), (7, 2), (6, 3), (8, 3) })
			Wire(from, to);
		Assert.False(Play.Shown("In_1/RedBg"));
		AssertDone("WireTask", QuestStep.LEVEL_1_STEP_WIRE_CONNECT, false);
		Wire(9, 3);
		AssertDone("WireTask", QuestStep.LEVEL_1_STEP_WIRE_CONNECT, true);
	}

	[Fact]
	public void B5_DigitalCodeOpensOnItsPatternAndResetsOnAnother()
	{
		Enter(2, new QuestItemType[0]);
		Play.Tap("Room/DigitalCode");
		int[] on = { 1, 3, 5, 9, 10, 12, 15, 16, 20, 21 };
		foreach (int t in on)
			Play.Tap("DigitalCode/Toggles/Toggle_" + (t == 21 ? 22 : t));
		Play.Tap("DigitalCode/DoneButton");
		Assert.False(Host.Find("DigitalCode/Toggles/Toggle_1").GetComponent<Toggle>().isOn);
		AssertDone("DigitalCode", QuestStep.LEVEL_2_DIGITAL_CODE_TASK, false);
		foreach (int t in on)
			Play.Tap("DigitalCode/Toggles/Toggle_" + t);
		Play.Tap("DigitalCode/DoneButton");
		AssertDone("DigitalCode", QuestStep.LEVEL_2_DIGITAL_CODE_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_PAPER_SCRAP_4));
	}

	[Fact]
	public void B6_SurgerySafeOpensOnItsCodeAndKeepsTheLastTry()
	{
		Enter(2, new[] { QuestItemType.LEVEL_2_SHAPES_PAPER });
		Play.Tap("Room/SurgerySafe");
		Play.Press("SurgerySafe/Buttons/Button_", "31123103");
		AssertDone("SurgerySafe", QuestStep.LEVEL_2_SURGERY_SAFE, false);
		Play.Start(false);
		Play.EnterLevel(2);
		Play.Tap("Room/SurgerySafe");
		Play.Press("SurgerySafe/Buttons/Button_", "00000000" + "3");
		AssertDone("SurgerySafe", QuestStep.LEVEL_2_SURGERY_SAFE, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_SHAPES_PAPER));
	}

	[Fact]
	public void B7_B8_ResultCodeAndExpressionOpenOnTheirAnswers()
	{
		Enter(2, new QuestItemType[0]);
		Play.Tap("Room/ResultInsert");
		Play.Press("ResultInsertTask/Buttons/Button_", "35");
		AssertDone("ResultInsertTask", QuestStep.LEVEL_2_VALUE_RESULT, false);
		Play.Press("ResultInsertTask/Buttons/Button_", "009");
		AssertDone("ResultInsertTask", QuestStep.LEVEL_2_VALUE_RESULT, true);
		Play.Tap("Room/MathBoard");
		Play.Tap("MathTask/LeftPart/Sign_1");
		Play.Tap("MathTask/RightPart/Sign_1");
		AssertDone("MathTask", QuestStep.LEVEL_2_EXPRESSION_RESULT, false);
		Play.Tap("MathTask/LeftPart/Sign_1");
		Play.Tap("MathTask/RightPart/Sign_1");
		AssertDone("MathTask", QuestStep.LEVEL_2_EXPRESSION_RESULT, true);
	}

	[Fact]
	public void B9_B10_BooksAndSecretTogglesCompleteTheirSteps()
	{
		Enter(2, new QuestItemType[0]);
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK));
		Play.Tap("Secret_1");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK));
		Play.Tap("Secret_0");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK));
		Play.Tap("Book_1");
		Play.Tap("Book_4");
		Play.Start(false);
		Play.EnterLevel(2);
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK));
		Play.Tap("Book_5");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK));
		Assert.False(Host.Find("Book_2").GetComponent<Toggle>().interactable);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A10_AnyLevel2DoorKeyUsesAllFiveAndCupboardKeyWithOilUnlocks()
	{
		Enter(2, new QuestItemType[0]);
		Play.Tap("Room/DoorKey_3");
		Play.Tap("Room/DoorKey_1");
		Play.Tap("ItemsGrid/ItemToggle(Clone)");
		Play.Tap("Room/DoorLock_1");
		Assert.False(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_DOOR_KEY_3));
		Play.Tap("ItemsGrid/ItemToggle(Clone)");
		Play.Tap("Room/DoorLock_3");
		for (QuestItemType key = QuestItemType.LEVEL_2_DOOR_KEY_1; key <= QuestItemType.LEVEL_2_DOOR_KEY_5; key++)
			Assert.True(ClientDataVo.userData.HasUsedItem(key));
		Assert.Equal(0, Host.Find("ItemsGrid").transform.childCount);
		Assert.False(Play.Shown("Room/DoorLock_5"));
		Play.Tap("Room/CupboardKey");
		Play.Tap("Room/Oil");
		Play.Tap("ItemsGrid/ItemToggle(Clone)");
		Play.Tap("Room/CupboardLock");
		Assert.NotEqual("metal_lock_open", AudioManager.instance.lastSound);
		Play.Tap("ItemsGrid/ItemToggle(Clone)");
		Play.Tap("Room/CupboardHinges");
		Assert.Equal("metal_lock_open", AudioManager.instance.lastSound);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EscapeClosesATaskWithoutCompletingIt()
	{
		Enter(2, new QuestItemType[0]);
		Play.Tap("Room/ResultInsert");
		Host.PressKey(KeyCode.Escape);
		Assert.False(Play.Shown("ResultInsertTask"));
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_VALUE_RESULT));
		Assert.True(Play.Shown("Room/ResultInsert"));
	}
}
