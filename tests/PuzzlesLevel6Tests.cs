/*
 * Drives level 6's task windows from the room, checking quest steps, used items, labels and sprite
 * names. Two tests read the winning pin counts from the lock's private field by reflection. The
 * safe-lock tests reach the solved rings through SortTaps, a bubble sort that yields the slot of
 * each swap it makes. The local Tap helper repeats one tap a given number of times. In both
 * safe-lock tests, the phone step is completed directly because the rings only turn once it is
 * done.
 */
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// Level 6's task windows, opened from the level's view as the player does.
[Collection("Host")]
public class PuzzlesLevel6Tests
{
	/// <summary>
	/// Taps path exactly times times, and does nothing for zero.
	/// </summary>
	static void Tap(string path, int times)
	{
		for (int n = 0; n < times; n++)
			Play.Tap(path);
	}

	[Fact]
	public void LockPickOpensOnTheDrawnPinsAndDropsThemOnAWrongOne()
	{
		Play.OpenTask(6, "DoorLock", "Lockpick");
		// The winning pin counts are read from the first LockPickTaskUI found, through its private
		// winNumbers field.
		var win = (int[])typeof(LockPickTaskUI).GetField("winNumbers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(Object.FindObjectsOfType<LockPickTaskUI>()[0]);
		// Pin 1 gets one tap more than its winning count. Then a tap on pin 2 is expected to drop
		// all six pins back to y 0.
		Tap("LockPin(Clone)#1", win[0] + 1);
		Tap("LockPin(Clone)#2", 1);
		Assert.All(Enumerable.Range(1, 6), i => Assert.Equal(0f, Host.Find("LockPin(Clone)#" + i).transform.localPosition.y));
		Play.AssertDone("LockPickTask", QuestStep.LEVEL_6_LOCK_PICK_TASK, false);
		// Pin i+1 is tapped exactly win[i] times, which opens the lock and consumes the lockpick.
		for (int i = 0; i < win.Length; i++)
			Tap("LockPin(Clone)#" + (i + 1), win[i]);
		Play.AssertDone("LockPickTask", QuestStep.LEVEL_6_LOCK_PICK_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_LOCKPICK));
	}

	// The taps on ring slots (slot i swaps with i+1) that put a ring in order.
	static IEnumerable<int> SortTaps(params int[] ids)
	{
		// Runs ids.Length passes, at least the n-1 that bubble sort needs. Each swap of neighbours
		// yields its left index, and the array passed in is sorted in place. For example, (2, 0,
		// 1) yields 0 and then 1.
		for (int pass = 0; pass < ids.Length; pass++)
			for (int i = 0; i + 1 < ids.Length; i++)
				if (ids[i] > ids[i + 1])
				{
					(ids[i], ids[i + 1]) = (ids[i + 1], ids[i]);
					yield return i;
				}
	}

	[Fact]
	public void SafeLockTakesItsPartsTurnsOnlyAfterThePhoneAndOpensTheSafe()
	{
		// Every part item is used on the inner ring, the outer ones too. The test expects inner
		// piece 1 and outer piece 10 to show afterwards.
		Play.OpenTask(6, "Safe/OpenButton", "SafeInner1", "SafeInner6", "SafeOuter5", "SafeOuter10");
		Assert.False(Play.Shown("SafeLockTask/InnerRing/Piece_1"));
		foreach (var part in SafeParts)
		{
			Play.Use(part, "SafeLockTask/InnerRing");
			Assert.True(ClientDataVo.userData.HasUsedItem(part));
		}
		Assert.True(Play.Shown("SafeLockTask/InnerRing/Piece_1") && Play.Shown("SafeLockTask/OuterRing/Piece_10"));
		// Tapping a slot before the phone task is done only shows the interactive label, and the
		// lock stays unsolved.
		Play.Tap("SafeLockTask/InnerSlots/Slot_0");
		Assert.True(Play.Shown("GuiControls/InteractiveLabel"));
		Play.AssertDone("SafeLockTask", QuestStep.LEVEL_6_SAFE_LOCK_TASK, false);
		// The phone step is set directly. Closing and reopening the safe makes the window see it.
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_6_PHONE_TASK);
		Play.Tap("SafeLockTask/CloseButton");
		Play.Tap("Room/Safe/OpenButton");
		SortRings();
		Play.AssertDone("SafeLockTask", QuestStep.LEVEL_6_SAFE_LOCK_TASK, true);
		// Solving the lock shows the safe's exit inside the room.
		Assert.True(Play.Shown("Room/Safe/SafeInside/Exit"));
	}

	// The phone answered first: as soon as the last part (an outer one) is in, the inner ring turns too.
	[Fact]
	public void BothRingsTurnAsSoonAsTheLastPartIsIn()
	{
		Play.OpenTask(6, "Safe/OpenButton", "SafeInner1", "SafeInner6", "SafeOuter5", "SafeOuter10");
		// Here the phone step is set before any part goes in.
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_6_PHONE_TASK);
		foreach (var part in SafeParts)
			Play.Use(part, "SafeLockTask/InnerRing");
		SortRings();
		Play.AssertDone("SafeLockTask", QuestStep.LEVEL_6_SAFE_LOCK_TASK, true);
	}

	/// <summary>
	/// Holds two inner parts and then two outer ones, in that order. Both safe-lock tests use them
	/// in this sequence.
	/// </summary>
	static readonly QuestItemType[] SafeParts = { QuestItemType.LEVEL_6_SAFELOCK_INNER_1, QuestItemType.LEVEL_6_SAFELOCK_INNER_6,
		QuestItemType.LEVEL_6_SAFELOCK_OUTER_5, QuestItemType.LEVEL_6_SAFELOCK_OUTER_10 };

	// The safe lock's rings put in order from their start combinations.
	static void SortRings()
	{
		// The inner ring starts as a permutation of 0 to 7 and the outer ring as a permutation of
		// 0 to 11, so sorting brings each to ascending order.
		foreach (int i in SortTaps(4, 6, 3, 0, 5, 2, 7, 1))
			Play.Tap("SafeLockTask/InnerSlots/Slot_" + i);
		foreach (int i in SortTaps(8, 5, 11, 7, 1, 6, 4, 0, 3, 10, 2, 9))
			Play.Tap("SafeLockTask/OuterSlots/Slot_" + i);
	}

	[Fact]
	public void WallLockOpensAtColumns224400()
	{
		Play.OpenTask(6, "WallLock");
		// Column 1's label starts as "064017025".
		Assert.Equal("064017025", Play.Label("WallLockTask/Column_1"));
		// One Up on column 1 and two Downs on column 2 leave the lock shut.
		Play.Tap("WallLockTask/Column_1/Up_1");
		Tap("WallLockTask/Column_2/Down_2", 2);
		Play.AssertDone("WallLockTask", QuestStep.LEVEL_6_WALL_LOCK_TASK, false);
		// In total, column 1 gets two Ups, column 2 two Downs then four Ups, and columns 3 and 4
		// two Downs each. After this, column 1's label reads "025031048".
		Play.Tap("WallLockTask/Column_1/Up_1");
		Tap("WallLockTask/Column_2/Up_2", 4);
		Tap("WallLockTask/Column_3/Down_3", 2);
		Tap("WallLockTask/Column_4/Down_4", 2);
		Assert.Equal("025031048", Play.Label("WallLockTask/Column_1"));
		Play.AssertDone("WallLockTask", QuestStep.LEVEL_6_WALL_LOCK_TASK, true);
	}

	[Fact]
	public void CapsuleDrumsTurnTogetherUpwardOnlyAndOpenAt202()
	{
		Play.OpenTask(6, "Capsule");
		// Drum returns the sprite name of a drum's current digit. Up drags a drum by dy, which is
		// 300 unless given.
		string Drum(int n) => Host.Find("CapsuleTask/CodeSpinner_" + n + "/CurrentNumber").GetComponent<UnityEngine.UI.Image>().sprite.name;
		void Up(int n, float dy = 300) => Play.Drag("CapsuleTask/CodeSpinner_" + n, 0, dy);
		// A drag of -300 leaves drum 1 at digit_0.
		Up(1, -300);
		Assert.Equal("digit_0", Drum(1));
		// One upward turn of drum 1 is expected to show 1, 1 and 9 on drums 1, 2 and 3.
		Up(1);
		Assert.Equal(("digit_1", "digit_1", "digit_9"), (Drum(1), Drum(2), Drum(3)));
		Play.AssertDone("CapsuleTask", QuestStep.LEVEL_6_CAPSULE_TASK, false);
		// One more turn of drum 2 and two of drum 3 open the capsule.
		Up(2);
		Up(3);
		Up(3);
		Play.AssertDone("CapsuleTask", QuestStep.LEVEL_6_CAPSULE_TASK, true);
	}

	[Fact]
	public void SecretCasketOpensOn870499()
	{
		Play.OpenTask(6, "Casket", "ExpeditionPaper");
		// A single tap on button 2 leaves the casket shut.
		Play.Tap("CasketButton(Clone)#2");
		Play.AssertDone("SecretCasketTask", QuestStep.LEVEL_6_SECRET_CASKET_TASK, false);
		// After that earlier tap and this press, button 2's digit child must show the digit_7
		// sprite.
		Play.Press("CasketButton(Clone)#", "860499");
		Assert.Equal("digit_7", Host.Find("CasketButton(Clone)#2").transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
		Play.AssertDone("SecretCasketTask", QuestStep.LEVEL_6_SECRET_CASKET_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_EXPEDITION_PAPER));
	}

	[Fact]
	public void CommodeLockOpensOn424389()
	{
		Play.OpenTask(6, "Commode", "Persistence");
		// A lone press of button 2 leaves the lock open. The later press opens it and consumes the
		// persistence item.
		Play.Tap("CommodeLockTask/Buttons/Button_2");
		Play.AssertDone("CommodeLockTask", QuestStep.LEVEL_6_COMMODE_LOCK_TASK, false);
		Play.Press("CommodeLockTask/Buttons/Button_", "414389");
		Play.AssertDone("CommodeLockTask", QuestStep.LEVEL_6_COMMODE_LOCK_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_PERSISTENCE));
	}

	[Fact]
	public void PhoneWorksPluggedWithTheSimCallsThenTakesTheSmsCode()
	{
		Play.OpenTask(6, "Phone", "SimCard", "SecurityPaper");
		void Type(string keys, string button)
		{
			foreach (char k in keys)
				Play.Tap("PhoneTask/Key_" + k);
			Play.Tap("PhoneTask/" + button);
		}
		// Before the cable is tapped in the room, the phone screen's image is disabled.
		Assert.False(Host.Find("PhoneTask/Screen").GetComponent<UnityEngine.UI.Image>().enabled);
		Play.Tap("PhoneTask/CloseButton");
		Play.Tap("Room/Cable");
		Play.Tap("Room/Phone");
		// The SIM is used on the screen after the phone is reopened, and it counts as used.
		Play.Use(QuestItemType.LEVEL_6_SIM_CARD, "PhoneTask/Screen");
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_SIM_CARD));
		// Entering 1466 before any call is made does not complete the phone task.
		Type("1466", "Enter");
		Play.Tap("PhoneTask/Reset");
		// A number that differs from the right one only in its last digit does not count as the
		// call.
		Type("47516", "Call");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_PHONE_CALL));
		// Reset empties the screen label.
		Play.Tap("PhoneTask/Reset");
		Assert.Equal("", Play.Label("PhoneTask/Screen/ScreenLabel"));
		Play.AssertDone("PhoneTask", QuestStep.LEVEL_6_PHONE_TASK, false);
		// After the correct call, the same 1466 entry completes the task and consumes the security
		// paper.
		Type("47515", "Call");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_PHONE_CALL));
		Type("1466", "Enter");
		Play.AssertDone("PhoneTask", QuestStep.LEVEL_6_PHONE_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_SECURITY_PAPER));
	}
}
