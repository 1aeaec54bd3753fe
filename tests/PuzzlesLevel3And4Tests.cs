/*
 * Drives the level 3 and 4 puzzle windows through the shared Play helpers, which open a task, feed
 * it drags, taps, button presses and item uses, and then check quest steps, used items and shown
 * objects in ClientDataVo.userData. Most tests first give a wrong or partial input and assert the
 * step is still open, then finish the input and assert it is done, so both the failing and the
 * winning branch run. The pool-ball test enters the level directly because it works on room
 * objects rather than a task window. All classes are in the xUnit "Host" collection, so they never
 * run in parallel with each other.
 */
using StandIn;
using Xunit;

// Level 3 and 4 puzzles and level 3's pool balls, opened from the level's view as the player does.
[Collection("Host")]
public class PuzzlesLevel3And4Tests
{
	[Fact]
	public void PadLockOpensWhenTheWheelsRead7428()
	{
		// The item named after the trigger is the paper that the last assert expects to be used up
		// when the lock opens.
		Play.OpenTask(3, "DoorPadlock", "PacientsPaper");
		Play.Drag("CodeSpinner_1", 40, 0);
		Play.Drag("CodeSpinner_2", 10, 0);
		// A 10-unit drag on wheel 2 is expected to leave it showing the digit_2 sprite.
		Assert.Equal("digit_2", Host.Find("CodeSpinner_2/CurrentNumber").GetComponent<UnityEngine.UI.Image>().sprite.name);
		// With only two wheels moved, the lock must stay shut.
		Play.AssertDone("PadLock", QuestStep.LEVEL_3_PADLOCK, false);
		// Adding the first two drags, wheel 1 gets three +40 drags, wheel 2 one drag of 10 and two
		// of 40, wheel 3 three of +40, and wheel 4 two drags of -40 in the opposite direction.
		foreach (var (wheel, dx) in new[] { (1, 40), (1, 40), (2, 40), (2, 40), (3, 40), (3, 40), (3, 40), (4, -40), (4, -40) })
			Play.Drag("CodeSpinner_" + wheel, dx, 0);
		Play.AssertDone("PadLock", QuestStep.LEVEL_3_PADLOCK, true);
		// Solving the padlock also marks the patient's paper as used.
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_3_PACIENTS_PAPER));
	}

	/// <summary>
	/// Both rows share one flow: a lone "1" leaves the step open, then rest is pressed, so the bar
	/// safe gets "1" followed by "1596".
	/// </summary>
	[Theory]
	[InlineData(3, "BarSafe", "BarSafeTask", QuestStep.LEVEL_3_BAR_SAFE, "1596")]
	[InlineData(4, "Elevator", "ElevatorCodeTask", QuestStep.LEVEL_4_ELEVATOR_CODE, "5334")]
	public void CodeButtonsOpenOnTheirCode(int level, string trigger, string task, QuestStep step, string rest)
	{
		Play.OpenTask(level, trigger);
		Play.Press(task + "/Buttons/Button_", "1");
		Play.AssertDone(task, step, false);
		Play.Press(task + "/Buttons/Button_", rest);
		Play.AssertDone(task, step, true);
	}

	[Fact]
	public void TheSafeOpensAfterItsThreeUnblockPuzzles()
	{
		Play.OpenTask(3, "Safe");
		Play.Drag("SafeUnblock_1/Field/element_main", 400, 0);
		// Reset puts element_main at x 160, so a 400 drag that stops at 240 has moved only 80
		// before another element blocked it.
		Assert.Equal(240, Host.Find("SafeUnblock_1/Field/element_main").transform.localPosition.x);
		Play.AssertDone("SafeUnblock_1", QuestStep.LEVEL_3_SAFE_UNBLOCK_1, false);
		// Reset must bring element_main back to its start at x 160.
		Play.Tap("SafeUnblock_1/ResetBtn");
		Assert.Equal(160, Host.Find("SafeUnblock_1/Field/element_main").transform.localPosition.x);
		// Each pass solves one of the three unblock windows. From the second pass on, the safe in
		// the room is tapped again to open the next window.
		for (int n = 1; n <= 3; n++)
		{
			if (n > 1)
				Play.Tap("Room/Safe");
			// Moving element_1 up by 160 clears the row, so the same 400 drag now carries
			// element_main out to the Unlocked state.
			Play.Drag("SafeUnblock_" + n + "/Field/element_1", 0, 160);
			Play.Drag("SafeUnblock_" + n + "/Field/element_main", 400, 0);
			Assert.True(Play.Shown("SafeUnblock_" + n + "/Unlocked"));
			// The step is computed as LEVEL_3_SAFE_UNBLOCK_1 + n - 1, which only works while the
			// three unblock steps are consecutive enum values.
			Play.AssertDone("SafeUnblock_" + n, QuestStep.LEVEL_3_SAFE_UNBLOCK_1 + n - 1, true);
		}
		// Solving all three puzzles does not open the safe by itself. One more tap on the safe
		// completes LEVEL_3_SAFE_OPEN.
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_3_SAFE_OPEN));
		Play.Tap("Room/Safe");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_3_SAFE_OPEN));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PoolBallsInTheirOrderCompleteTheCombination()
	{
		// No task window is involved here, so the test starts the game and enters level 3 itself
		// instead of using OpenTask.
		Play.Start();
		Play.EnterLevel(3);
		for (int i = 1; i <= 4; i++)
			Play.Tap("Room/Ball_" + i);
		// Putting ball 2 into slot 1 is a wrong placement. It records "46" in the slot 1 cached
		// param and shows the Ball_46 object in that slot.
		Play.Use(QuestItemType.LEVEL_3_POOL_BALL_2, "Room/Slot_1");
		Assert.Equal("46", ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_3_POOL_BALL_1, ""));
		Assert.True(Play.Shown("Slot_1/Ball_46"));
		// Tapping a filled slot takes the ball back into the inventory and clears the slot.
		Play.Tap("Room/Slot_1");
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_3_POOL_BALL_2));
		Assert.False(Play.Shown("Slot_1/Ball_46"));
		// Ball i goes into slot i. The item is computed as LEVEL_3_POOL_BALL_1 + i - 1, so the
		// ball items must be consecutive enum values.
		for (int i = 1; i <= 4; i++)
			Play.Use(QuestItemType.LEVEL_3_POOL_BALL_1 + i - 1, "Room/Slot_" + i);
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_3_POOL_BALL_COMBINATION));
		// Once the combination is complete, tapping a slot no longer returns its ball.
		Play.Tap("Room/Slot_4");
		Assert.False(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_3_POOL_BALL_4));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KitchenCircleOpensOnceEveryRingIsTurnedToAreas9000()
	{
		Play.OpenTask(4, "KitchenDoor", "KitchenCircle");
		// Ring 4 stays hidden until the kitchen circle item is put in.
		Assert.False(Play.Shown("Spinners/Circle_4"));
		Play.Use(QuestItemType.LEVEL_4_KITCHEN_CIRCLE, "KitchenCircleTask/ItemRequireScreen");
		Assert.True(Play.Shown("Spinners/Circle_4"));
		Assert.False(Play.Shown("KitchenCircleTask/ItemRequireScreen"));
		// Turning rings 1 to 3 by 120, -15 and -30 is not enough. The step completes only after
		// ring 4 is turned by -45.
		Play.Turn(1, 120); Play.Turn(2, -15); Play.Turn(3, -30);
		Play.AssertDone("KitchenCircleTask", QuestStep.LEVEL_4_KITCKEN_UNLOCK, false);
		Play.Turn(4, -45);
		Play.AssertDone("KitchenCircleTask", QuestStep.LEVEL_4_KITCKEN_UNLOCK, true);
		// Unlocking the kitchen marks the pager as used.
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_4_PAGER));
	}

	[Fact]
	public void SchemeConnectsOnceEveryChipIsInAndTurned()
	{
		Play.OpenTask(4, "Scheme", "SchemeItem_1", "SchemeItem_2", "SchemeItem_3", "SchemeItem_4");
		Assert.False(Play.Shown("Chips/Chip_1"));
		// Every chip item must go in before the item screen closes. The items are computed from
		// LEVEL_4_SCHEME_ITEM_1 as consecutive enum values.
		for (int i = 1; i <= 4; i++)
			Play.Use(QuestItemType.LEVEL_4_SCHEME_ITEM_1 + i - 1, "SchemeTask/ItemRequireScreen");
		Assert.False(Play.Shown("SchemeTask/ItemRequireScreen"));
		// Three turned chips leave the scheme open. The fourth tap connects it.
		for (int i = 1; i <= 3; i++)
			Play.Tap("Chips/Chip_" + i);
		Play.AssertDone("SchemeTask", QuestStep.LEVEL_4_SCHEME_TASK, false);
		Play.Tap("Chips/Chip_4");
		Play.AssertDone("SchemeTask", QuestStep.LEVEL_4_SCHEME_TASK, true);
	}

	[Fact]
	public void PinCodeTakesACorrectCode()
	{
		Play.OpenTask(4, "PinCode", "ExitCard");
		// Type clears the display first, so each attempt starts empty and leftover digits cannot
		// join a later code.
		void Type(string code)
		{
			Play.Tap("PinCodeTask/ClearButton");
			foreach (char c in code)
				Play.Tap("NumberButtons/Key_" + c);
			Play.Tap("PinCodeTask/EnterButton");
		}
		Assert.False(Play.Shown("PinCodeTask/ExitCard"));
		// A wrong code shows the incorrect background and leaves the step open.
		Type("12");
		Assert.True(Play.Shown("Display/InCorrectBg"));
		Play.AssertDone("PinCodeTask", QuestStep.LEVEL_4_PINCODE_TASK, false);
		// The exit card has to be used on the pad before ExitCard shows. After that, "1234" shows
		// the correct background and completes the step.
		Play.Use(QuestItemType.LEVEL_4_EXIT_CARD, "PinCodeTask/ItemRequireScreen");
		Assert.True(Play.Shown("PinCodeTask/ExitCard"));
		Type("1234");
		Assert.True(Play.Shown("Display/CorrectBg"));
		Play.AssertDone("PinCodeTask", QuestStep.LEVEL_4_PINCODE_TASK, true);
	}
}
