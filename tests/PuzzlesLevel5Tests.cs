/*
 * Exercises each level 5 task window the way a player would: open it from the room, give a wrong
 * or partial input, then the right one. Several tests depend on state set elsewhere in the level,
 * such as a room object tapped, an item used on the room, or a step marked complete directly
 * through ClientDataVo.userData.QuestCompleted. When that happens, the window is closed and
 * reopened with a room tap so that it shows the new state. Checks read quest steps, used items,
 * cached params and labels through the Play and Host helpers.
 */
using StandIn;
using Xunit;

// Level 5's task windows, opened from the level's view as the player does.
[Collection("Host")]
public class PuzzlesLevel5Tests
{
	[Theory]
	[InlineData("BladesBox", QuestStep.LEVEL_5_BLADES_BOX_TASK, "2141", "PiPaper", QuestItemType.LEVEL_5_BARRELS_PI_PAPER)]
	[InlineData("BedroomCabinet", QuestStep.LEVEL_5_BEDROOM_CABINET_TASK, "1451", "PcRoomPaper", QuestItemType.LEVEL_5_PC_ROOM_PAPER)]
	public void CodeBoxesOpenOnTheirCode(string name, QuestStep step, string rest, string item, QuestItemType paper)
	{
		// The item opened with the box is the paper that the last assert expects to be consumed.
		Play.OpenTask(5, name, item);
		// The window's path is the trigger name plus "Task". A lone "1" is a partial code, and
		// rest completes it, for example "1" then "2141" for the blades box.
		Play.Press(name + "Task" + "/Buttons/Button_", "1");
		Play.AssertDone(name + "Task", step, false);
		Play.Press(name + "Task" + "/Buttons/Button_", rest);
		Play.AssertDone(name + "Task", step, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(paper));
	}

	[Fact]
	public void PathRiddleTakesTheCodeOnlyWithThePrintedPhoto()
	{
		Play.OpenTask(5, "PathRiddle");
		// Keys are tapped by number, and two-digit keys such as 18 are separate buttons. Clear
		// comes first, so each call is a fresh entry.
		void Type(params int[] keys)
		{
			Play.Tap("PathRiddleTask/ClearButton");
			foreach (int k in keys)
				Play.Tap("PathRiddleTask/NumberButtons/Key_" + k);
			Play.Tap("PathRiddleTask/EnterButton");
		}
		// Before the printed photo is tapped in the room, even the right sequence leaves the
		// riddle open.
		Type(8, 18, 0, 18);
		Play.AssertDone("PathRiddleTask", QuestStep.LEVEL_5_PATH_RIDDLE_TASK, false);
		Play.Tap("Room/PhotopaperPrinted");
		// A sequence that differs only in its last key is rejected, and ActiveBg stays hidden.
		Type(8, 18, 0, 14);
		Assert.False(Play.Shown("PathRiddleTask/Display/ActiveBg"));
		Play.AssertDone("PathRiddleTask", QuestStep.LEVEL_5_PATH_RIDDLE_TASK, false);
		// After the photo, the same sequence that failed at the start now completes the task.
		Type(8, 18, 0, 18);
		Play.AssertDone("PathRiddleTask", QuestStep.LEVEL_5_PATH_RIDDLE_TASK, true);
	}

	[Fact]
	public void BedroomSafeOpensOn1960AndRestartsOnAWrongArea()
	{
		Play.OpenTask(5, "BedroomSafe", "IodineHelpPaper");
		// Each entry is one spinner drag followed by Enter, so every turn is confirmed on its own.
		void Turn(float dx, float dy)
		{
			Play.Drag("BedroomSafeTask/Spinner", dx, dy);
			Play.Tap("BedroomSafeTask/EnterButton");
		}
		// Each drag vector has length 100, since 87 and 50 are about 100·cos30° and 100·sin30°.
		// The turns differ only in direction.
		Turn(87, 50);
		Turn(87, 50);
		// Two identical turns do not complete the safe.
		Play.AssertDone("BedroomSafeTask", QuestStep.LEVEL_5_BEDROOM_SAFE_TASK, false);
		Turn(87, -50);
		Turn(-50, -87);
		Turn(0, -100);
		// Four more turns still leave it shut. The sixth confirmed turn, (-100, 0), opens it and
		// uses up the iodine paper.
		Play.AssertDone("BedroomSafeTask", QuestStep.LEVEL_5_BEDROOM_SAFE_TASK, false);
		Turn(-100, 0);
		Play.AssertDone("BedroomSafeTask", QuestStep.LEVEL_5_BEDROOM_SAFE_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_BEDROOM_IODINE_HELP_PAPER));
	}

	[Fact]
	public void GeneratorLightsTheSwitchboardAndStartsOnlyWithFuel()
	{
		Play.OpenTask(5, "PowerGenerator", "Jerrycan", "SwitchboardPaper");
		string dial = "PowerGeneratorTask/Spinners/Dial_";
		// After dials 1 and 2 are turned, the switchboard-lights cached param reads "0010".
		Play.Drag(dial + 1, -50, -87);
		Play.Drag(dial + 2, -100, 0);
		Assert.Equal("0010", ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS, ""));
		Play.Drag(dial + 3, -87, -50);
		// With all four dials turned, the lights param reads "1111", but the generator step stays
		// open because there is no fuel yet.
		Play.Drag(dial + 4, 50, -87);
		Assert.Equal("1111", ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS, ""));
		Play.AssertDone("PowerGeneratorTask", QuestStep.LEVEL_5_POWER_GENERATOR_TASK, false);
		// The window is closed so the jerrycan can be used on the room's generator, then reopened
		// from the room.
		Play.Tap("PowerGeneratorTask/CloseButton");
		Play.Use(QuestItemType.LEVEL_5_BARRELS_JERRYCAN, "Room/Generator");
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_BARRELS_JERRYCAN));
		Play.Tap("Room/PowerGenerator");
		// With fuel in, one more drag on dial 4 completes the task and consumes the switchboard
		// paper.
		Play.Drag(dial + 4, 100, 0);
		Play.AssertDone("PowerGeneratorTask", QuestStep.LEVEL_5_POWER_GENERATOR_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_SWITCHBOARD_PAPER));
	}

	[Fact]
	public void SwitchboardPlateOpensOnOneColumnAndTogglesSetSteps()
	{
		Play.OpenTask(5, "Switchboard", "ToggleItem");
		string task = "SwitchboardTask/";
		Play.Tap(task + "MetalPlate/Locks/Lock_0");
		// Lock 0 alone keeps the metal plate on. After locks 4 and 8, the plate is removed.
		Assert.True(Play.Shown(task + "MetalPlate"));
		Play.Tap(task + "MetalPlate/Locks/Lock_4");
		Play.Tap(task + "MetalPlate/Locks/Lock_8");
		Assert.False(Play.Shown(task + "MetalPlate"));
		Play.Tap(task + "Toggles/Toggle_0");
		// Toggle 1 stays hidden until the toggle item is used on the item screen.
		Assert.False(Play.Shown(task + "Toggles/Toggle_1"));
		// Tapping the item screen without the item keeps it shown.
		Play.Tap(task + "ItemRequireScreen");
		Assert.True(Play.Shown(task + "ItemRequireScreen"));
		Play.Use(QuestItemType.LEVEL_5_BEDROOM_TOGGLE, task + "ItemRequireScreen");
		Play.Tap(task + "Toggles/Toggle_1");
		// Turning on toggle 1 completes all four steps at once: plate removed, bedroom power on,
		// bedroom door open and PC room power on.
		foreach (QuestStep step in new[] { QuestStep.LEVEL_5_SWITCHBOARD_METAL_PLATE_REMOVED, QuestStep.LEVEL_5_BEDROOM_POWER_ON, QuestStep.LEVEL_5_BEDROOM_DOOR_OPENED, QuestStep.LEVEL_5_PC_ROOM_POWER_ON })
			Assert.True(ClientDataVo.userData.isQuestStepCompleted(step));
		// Tapping toggle 0 again undoes the bedroom door step. The switchboard step itself is
		// still not complete.
		Play.Tap(task + "Toggles/Toggle_0");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_BEDROOM_DOOR_OPENED));
		// AssertDone takes the window name without the trailing slash, here "SwitchboardTask".
		Play.AssertDone(task.TrimEnd('/'), QuestStep.LEVEL_5_SWITCHBOARD_TASK, false);
	}

	[Fact]
	public void DotsPassThreeRoundsOfLineCounts()
	{
		Play.OpenTask(5, "EncryptionDots");
		void Dots(params int[] dots)
		{
			foreach (int d in dots)
				Play.Tap("EncryptionDotsTask/Dots/Dot_" + d);
		}
		// Nine dots do not finish round 1. A tenth tap, on dot 0 again, completes it, and the
		// round label then reads "2/3".
		Dots(0, 2, 9, 11, 12, 16, 23, 26, 30);
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK_ROUND1));
		Dots(0);
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK_ROUND1));
		Assert.Equal("2/3", Play.Label("EncryptionDotsTask/Round(Clone)"));
		// The second round's dots alone do not complete the whole task.
		Dots(0, 2, 3, 5, 7, 14, 16, 17, 18, 19, 28, 31, 33);
		Play.AssertDone("EncryptionDotsTask", QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK, false);
		// The third round's list starts and ends with dot 34. After it, the final task step is
		// complete.
		Dots(34, 0, 2, 4, 6, 7, 9, 10, 14, 18, 19, 27, 28, 29, 30, 31, 32, 34);
		Play.AssertDone("EncryptionDotsTask", QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK, true);
	}

	[Fact]
	public void MapOpensOneAllowedDoorAtATimeAndTheLabOnceCooled()
	{
		Play.OpenTask(5, "ComputerMap", "BarrelsPipe");
		string task = "ComputerMapTask/";
		// Before its preconditions are met, tapping the bedroom's denied mark shows "ACCESS
		// DENIED" and the alert shows "HIGH TEMPERATURE".
		Play.Tap(task + "BedRoomAccessDenied");
		Assert.Equal("ACCESS DENIED", Play.Label(task + "Message"));
		Play.Tap(task + "HighTempAlert");
		Assert.Equal("HIGH TEMPERATURE", Play.Label(task + "Message"));
		Play.Tap(task + "Message");
		Play.Tap(task + "CloseButton");
		// The rubics step is marked complete directly instead of solving that puzzle. Reopening
		// the map from the room makes the window pick it up.
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_5_ENCRYPTION_RUBICS_TASK);
		Play.Tap("Room/ComputerMap");
		// With rubics done, the access-denied mark and door trigger 0 are hidden, while trigger 1
		// is shown.
		Assert.False(Play.Shown(task + "BedRoomAccessDenied"));
		Assert.False(Play.Shown(task + "DoorTriggers/DoorTrigger_0"));
		Assert.True(Play.Shown(task + "DoorTriggers/DoorTrigger_1"));
		Play.Tap(task + "Locks/Lock_0");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_BEDROOM_DOOR_OPENED));
		// With the bedroom door open, door block 1 is enabled. Tapping it reports that more than
		// one door would be open.
		Assert.True(Host.Find(task + "DoorBlocks/DoorBlock_1").GetComponent<UnityEngine.UI.Image>().enabled);
		Play.Tap(task + "DoorBlocks/DoorBlock_1");
		Assert.Equal("MORE THAN 1 DOOR OPENED", Play.Label(task + "Message"));
		// A second tap on lock 0 closes the bedroom door again, and the map step stays open.
		Play.Tap(task + "Locks/Lock_0");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_BEDROOM_DOOR_OPENED));
		Play.AssertDone("ComputerMapTask", QuestStep.LEVEL_5_COMPUTER_MAP_TASK, false);
		Play.Tap(task + "CloseButton");
		// Cooling the lab with the pipe and completing the password step clears the
		// high-temperature alert on the next opening.
		Play.Use(QuestItemType.LEVEL_5_BARRELS_PIPE, "Room/LabCooling");
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_5_ENCRYPTION_PASSWORD_TASK);
		Play.Tap("Room/ComputerMap");
		Assert.False(Play.Shown(task + "HighTempAlert"));
		Assert.False(Play.Shown(task + "DoorTriggers/DoorTrigger_2"));
		// Lock 2 then opens the lab door.
		Play.Tap(task + "Locks/Lock_2");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_LAB_DOOR_OPENED));
	}

	[Fact]
	public void RadioAtTheExitPlaysTheFinaleAndCompletesTheLevel()
	{
		Play.OpenTask(5, "ExitDoor");
		// The radio is picked up in the room, and the exit door is tapped once before the radio
		// item is used on it.
		Play.Tap("Room/Radio");
		Play.Tap("Room/ExitDoor");
		Play.Use(QuestItemType.LEVEL_5_LAST_DOOR_RADIO, "Room/ExitDoor");
		Assert.False(Play.Shown("GameCompletePanel"));
		// Play.Logged captures the log output of the tap. The final tap on the exit door must log
		// the Level5Final.mp4 movie and then show the game-complete panel.
		Assert.Contains("PlayFullScreenMovie: Level5Final.mp4", Play.Logged(() => Play.Tap("Room/ExitDoor")));
		Assert.True(Play.Shown("GameCompletePanel"));
		Assert.True(ClientDataVo.userData.IsLevelCompleted(5));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RubicsLightsLeftUpperAndBottomSquares()
	{
		Play.OpenTask(5, "EncryptionRubics");
		// One down-left move is not enough. Two up-left moves after it complete the pattern.
		Play.Tap("EncryptionRubicsTask/Arrows/DownLeftSimple");
		Play.AssertDone("EncryptionRubicsTask", QuestStep.LEVEL_5_ENCRYPTION_RUBICS_TASK, false);
		Play.Tap("EncryptionRubicsTask/Arrows/UpLeftSimple");
		Play.Tap("EncryptionRubicsTask/Arrows/UpLeftSimple");
		Play.AssertDone("EncryptionRubicsTask", QuestStep.LEVEL_5_ENCRYPTION_RUBICS_TASK, true);
	}

	[Fact]
	public void MirrorLightsFiveCellsAfterItsGlassIsBroken()
	{
		Play.OpenTask(5, "LabMirror", "PipePaper");
		// The glass must be tapped in its normal state and then in its broken state. This
		// completes LEVEL_5_LAB_MIRROR_BROKEN before any light counts.
		Play.Tap("LabMirrorTask/MirrorNormal");
		Play.Tap("LabMirrorTask/MirrorBroken");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_LAB_MIRROR_BROKEN));
		// Six taps, including one on light 2, leave the task open. A second tap on light 2 then
		// completes it and consumes the pipe paper.
		foreach (int light in new[] { 1, 9, 13, 20, 2, 22 })
			Play.Tap("LabMirrorTask/Lights(Clone)/Light(Clone)#" + light);
		Play.AssertDone("LabMirrorTask", QuestStep.LEVEL_5_LAB_MIRROR_TASK, false);
		Play.Tap("LabMirrorTask/Lights(Clone)/Light(Clone)#2");
		Play.AssertDone("LabMirrorTask", QuestStep.LEVEL_5_LAB_MIRROR_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_LAB_PIPE_PAPER));
	}

	[Fact]
	public void LabCabinetOpensOn815AndShowsUvUnderTheLamp()
	{
		Play.OpenTask(5, "LabCabinet", "UvLamp");
		// Using the UV lamp on the window switches its image to the cabinet_uv sprite.
		Play.Use(QuestItemType.LEVEL_5_TECH_ROOM_UV_LAMP, "LabCabinetTask");
		Assert.Equal("cabinet_uv", Host.Find("LabCabinetTask").GetComponent<UnityEngine.UI.Image>().sprite.name);
		// Keys 9, 2, 5 fail. Keys 9, 2, 6, entered right after without clearing, open the cabinet.
		foreach (int key in new[] { 9, 2, 5 })
			Play.Tap("LabCabinetTask/Keys(Clone)/Key(Clone)#" + key);
		Play.AssertDone("LabCabinetTask", QuestStep.LEVEL_5_LAB_CABINET_TASK, false);
		foreach (int key in new[] { 9, 2, 6 })
			Play.Tap("LabCabinetTask/Keys(Clone)/Key(Clone)#" + key);
		Play.AssertDone("LabCabinetTask", QuestStep.LEVEL_5_LAB_CABINET_TASK, true);
	}

	[Fact]
	public void PasswordOpensOnTheDrawnNumbers()
	{
		Play.OpenTask(5, "EncryptionPassword");
		string number = "EncryptionPasswordTask/Numbers(Clone)/Number(Clone)#";
		// Nine taps on number 1 followed by Enter are one wrong attempt, so the attempts label
		// reads "1/10".
		for (int i = 0; i < 9; i++)
			Play.Tap(number + 1);
		Play.Tap("EncryptionPasswordTask/EnterButton");
		Assert.Equal("1/10", Play.Label("EncryptionPasswordTask/Attempts(Clone)"));
		Play.AssertDone("EncryptionPasswordTask", QuestStep.LEVEL_5_ENCRYPTION_PASSWORD_TASK, false);
		Play.Tap(number + 1);
		// The winning counts come from the component's private winNumbers field by reflection, so
		// renaming that field breaks the test.
		var task = Host.Find("EncryptionPasswordTask").GetComponent<EncryptionPasswordTaskUI>();
		var drawn = (int[])typeof(EncryptionPasswordTaskUI).GetField("winNumbers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(task);
		// Number i+1 is tapped drawn[i] times. For example, drawn = {3, 0, …} taps number 1 three
		// times and number 2 not at all.
		for (int i = 0; i < drawn.Length; i++)
			for (int k = 0; k < drawn[i]; k++)
				Play.Tap(number + (i + 1));
		Play.Tap("EncryptionPasswordTask/EnterButton");
		Play.AssertDone("EncryptionPasswordTask", QuestStep.LEVEL_5_ENCRYPTION_PASSWORD_TASK, true);
	}
}
