/*
 * Solves the level 1 and 2 puzzle windows by opening each one from its level's view, as a player
 * would. Each test first gives a wrong or incomplete input, and Play.AssertDone shows that the
 * window stays open with the step not done; then the deciding input is given and the step
 * completes. Inputs are ring turns, taps and toggles, and Press turns each character of a string
 * into that many taps on the matching button. The last test plays level 2's door keys and cupboard
 * in the room view.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Level 1 and 2 puzzles, each opened from its level's view, and level 2's view (its door keys and cupboard).
[Collection("Host")]
public class PuzzlesLevel1And2Tests
{
	const QuestItemType Knife = QuestItemType.LEVEL_1_PAPER_KNIFE;

	[Fact]
	public void ToolboxOpensWhenEveryRingIsInPlace()
	{
		Play.Start();
		Play.EnterLevel(1, Knife);
		Play.Tap("GuiControls/LeftButton");
		Play.Tap("Altar/Toolbox");
		// Three rings are set but the fourth is not, so the box must stay shut until every ring is
		// in place.
		Play.Turn(1, 225); Play.Turn(2, 30); Play.Turn(3, 240);
		Play.AssertDone("ToolboxTask", QuestStep.LEVEL_1_STEP_TOOLBOX, false);
		Play.Turn(4, 225);
		Play.AssertDone("ToolboxTask", QuestStep.LEVEL_1_STEP_TOOLBOX, true);
	}

	[Fact]
	public void SafeOpensOnTheWallCode()
	{
		Play.Start();
		// Marks the lit flashlight as used so that the code digits on the door are visible.
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_1_FLASHLIGHT_ON);
		Play.EnterLevel(1, Knife);
		Play.Tap("GuiControls/RightButton");
		string code = ClientDataVo.userData.safeCode, taps = "";
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(code.Substring(i, 1), Host.Find("SafeCode_" + (i + 1)).GetComponent<Image>().sprite.name);
			// Each digit's tap count is (code digit − offset digit + 10) mod 10, with 9 in place
			// of 10 for the fourth digit, which makes that count one short; for example, a code
			// digit of 5 against an offset digit of 3 gives 2 taps.
			taps += (char)('0' + (code[i] - "3814"[i] + (i < 3 ? 10 : 9)) % 10);
		}
		Play.Tap("Safe/OpenButton");
		// Only Button_4 is pressed here, before the other three buttons, and it gets one tap too
		// few.
		Play.Press("SafeTask/Buttons/Button_", "000" + taps[3]);
		Play.Press("SafeTask/Buttons/Button_", taps.Substring(0, 3));
		Play.AssertDone("SafeTask", QuestStep.LEVEL_1_STEP_SAFE, false);
		// This extra Button_4 tap supplies the tap held back above and decides the code.
		Play.Tap("SafeTask/Buttons/Button_4");
		Play.AssertDone("SafeTask", QuestStep.LEVEL_1_STEP_SAFE, true);
	}

	[Fact]
	public void DoorLockTakesKuroitvasOnlyWithThePasswordPaper()
	{
		Play.Start();
		Play.EnterLevel(1, Knife);
		Play.Tap("GuiControls/RightButton");
		Play.Tap("ExitDoor/OpenButton");
		// In Press, ':' counts 10 taps, being the character after '9'; without the password paper
		// the entry is refused.
		Play.Press("DoorLockTask/Buttons/Letter_", "2924406:3");
		Play.AssertDone("DoorLockTask", QuestStep.LEVEL_1_STEP_FINAL_TASK, false);
		ClientDataVo.userData.PickedItem(QuestItemType.LEVEL_1_PASSWORD_PAPER);
		// Once the paper is held, ';' (11 taps) on the first letter completes the entry.
		Play.Press("DoorLockTask/Buttons/Letter_", ";");
		Play.AssertDone("DoorLockTask", QuestStep.LEVEL_1_STEP_FINAL_TASK, true);
	}

	[Fact]
	public void WiresOpenWhenEveryDisplayReachesItsSum()
	{
		Play.Start();
		// Using the screwdriver and the wire makes the fusebox wires reachable.
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_1_SCREWDRIVER);
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_1_WIRE);
		Play.EnterLevel(1, Knife);
		Play.Tap("GuiControls/LeftButton");
		Play.Tap("Fusebox/OpenButton");
		Play.Tap("FuseboxOpen/Wires");
		// A wire is a tap on an output display followed by a tap on an input display.
		void Wire(int from, int to) { Play.Tap("WireTask/OutDisplays/Out_" + from); Play.Tap("WireTask/InDisplay/In_" + to); }
		Wire(1, 1);
		// A single wire leaves input 1 red; Out_1 is then tapped again on its own before the rest.
		Assert.True(Play.Shown("In_1/RedBg"));
		Play.Tap("WireTask/OutDisplays/Out_1");
		foreach (var (from, to) in new[] { (2, 1), (4, 1), (5, 1), (1, 2), (3, 2), (7, 2), (6, 3), (8, 3) })
			Wire(from, to);
		// After this batch input 1 is no longer red, but the task is not solved until wire 9 goes
		// to input 3.
		Assert.False(Play.Shown("In_1/RedBg"));
		Play.AssertDone("WireTask", QuestStep.LEVEL_1_STEP_WIRE_CONNECT, false);
		Wire(9, 3);
		Play.AssertDone("WireTask", QuestStep.LEVEL_1_STEP_WIRE_CONNECT, true);
	}

	[Fact]
	public void DigitalCodeOpensOnItsPatternAndResetsOnAnother()
	{
		Play.Start();
		Play.EnterLevel(2);
		Play.Tap("Room/DigitalCode");
		int[] on = { 1, 3, 5, 9, 10, 12, 15, 16, 20, 21 };
		foreach (int t in on)
			Play.Tap("DigitalCode/Toggles/Toggle_" + (t == 21 ? 22 : t));
		Play.Tap("DigitalCode/DoneButton");
		Assert.False(Host.Find("DigitalCode/Toggles/Toggle_1").GetComponent<Toggle>().isOn);
		Play.AssertDone("DigitalCode", QuestStep.LEVEL_2_DIGITAL_CODE_TASK, false);
		foreach (int t in on)
			Play.Tap("DigitalCode/Toggles/Toggle_" + t);
		Play.Tap("DigitalCode/DoneButton");
		Play.AssertDone("DigitalCode", QuestStep.LEVEL_2_DIGITAL_CODE_TASK, true);
		// Solving the code also uses up the fourth paper scrap.
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_PAPER_SCRAP_4));
	}

	[Fact]
	public void SurgerySafeOpensOnItsCodeAndKeepsTheLastTry()
	{
		Play.Start();
		Play.EnterLevel(2, QuestItemType.LEVEL_2_SHAPES_PAPER);
		Play.Tap("Room/SurgerySafe");
		// A wrong first entry; after the restart, three taps on Button_9 alone complete the code,
		// so the earlier entry was kept.
		Play.Press("SurgerySafe/Buttons/Button_", "31123103");
		Play.AssertDone("SurgerySafe", QuestStep.LEVEL_2_SURGERY_SAFE, false);
		Play.Start(false);
		Play.EnterLevel(2);
		Play.Tap("Room/SurgerySafe");
		Play.Press("SurgerySafe/Buttons/Button_", "00000000" + "3");
		Play.AssertDone("SurgerySafe", QuestStep.LEVEL_2_SURGERY_SAFE, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_SHAPES_PAPER));
	}

	[Fact]
	public void ResultCodeAndExpressionOpenOnTheirAnswers()
	{
		Play.Start();
		Play.EnterLevel(2);
		Play.Tap("Room/ResultInsert");
		// "35" is three taps on Button_1 and five on Button_2 and is refused; Escape then closes
		// the window without completing the step.
		Play.Press("ResultInsertTask/Buttons/Button_", "35");
		Play.AssertDone("ResultInsertTask", QuestStep.LEVEL_2_VALUE_RESULT, false);
		Host.PressKey(KeyCode.Escape);
		Assert.False(Play.Shown("ResultInsertTask"));
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_VALUE_RESULT));
		Play.Tap("Room/ResultInsert");
		// "009" presses only Button_3, nine times.
		Play.Press("ResultInsertTask/Buttons/Button_", "009");
		Play.AssertDone("ResultInsertTask", QuestStep.LEVEL_2_VALUE_RESULT, true);
		Play.Tap("Room/MathBoard");
		// One tap on each side's sign is wrong; a second tap on each side is right.
		Play.Tap("MathTask/LeftPart/Sign_1");
		Play.Tap("MathTask/RightPart/Sign_1");
		Play.AssertDone("MathTask", QuestStep.LEVEL_2_EXPRESSION_RESULT, false);
		Play.Tap("MathTask/LeftPart/Sign_1");
		Play.Tap("MathTask/RightPart/Sign_1");
		Play.AssertDone("MathTask", QuestStep.LEVEL_2_EXPRESSION_RESULT, true);
	}

	[Fact]
	public void BooksAndSecretTogglesCompleteTheirSteps()
	{
		Play.Start();
		Play.EnterLevel(2);
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK));
		Play.Tap("Secret_1");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK));
		// Secret_1 alone is not enough, and Secret_0 completes the step.
		Play.Tap("Secret_0");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK));
		Play.Tap("Book_1");
		Play.Tap("Book_4");
		// Books tapped before the restart still count after it: Book_5 then completes the shelf,
		// and the other books lock.
		Play.Start(false);
		Play.EnterLevel(2);
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK));
		Play.Tap("Book_5");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK));
		Assert.False(Host.Find("Book_2").GetComponent<Toggle>().interactable);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnyLevel2DoorKeyUsesAllFiveAndCupboardKeyWithOilUnlocks()
	{
		Play.Start();
		Play.EnterLevel(2);
		// Picks up keys 3 and 1 from the room.
		Play.Tap("Room/DoorKey_3");
		Play.Tap("Room/DoorKey_1");
		Play.Use(QuestItemType.LEVEL_2_DOOR_KEY_3, "Room/DoorLock_1");
		// Key 3 on lock 1 is refused; on lock 3 every door key is used at once, the inventory
		// empties and the last lock hides.
		Assert.False(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_DOOR_KEY_3));
		Play.Use(QuestItemType.LEVEL_2_DOOR_KEY_3, "Room/DoorLock_3");
		for (QuestItemType key = QuestItemType.LEVEL_2_DOOR_KEY_1; key <= QuestItemType.LEVEL_2_DOOR_KEY_5; key++)
			Assert.True(ClientDataVo.userData.HasUsedItem(key));
		Assert.Equal(0, Host.Find("ItemsGrid").transform.childCount);
		Assert.False(Play.Shown("Room/DoorLock_5"));
		Play.Tap("Room/CupboardKey");
		Play.Tap("Room/Oil");
		const string Open = "> AudioManager sound: metal_lock_open";
		// The cupboard key alone does not open the lock, so no open sound plays; oil on the hinges
		// then plays it.
		Assert.DoesNotContain(Open, Play.Logged(() => Play.Use(QuestItemType.LEVEL_2_CUPBOARD_KEY, "Room/CupboardLock")));
		Assert.Contains(Open, Play.Logged(() => Play.Use(QuestItemType.LEVEL_2_OIL, "Room/CupboardHinges")));
		Assert.Empty(Host.Errors);
	}
}
