/*
 * Exercises a loaded level outside its puzzle windows: moving between views, opening sub-views,
 * picking up, combining and using items, triggers, the tutorial, settings, completion and the
 * phone timer. Each test starts with Play.Start, enters a level holding some items, acts by
 * tapping scene paths, and checks both the scene (shown objects, enabled images, labels) and the
 * saved state in ClientDataVo.userData. Several restart with Play.Start(false) to check what
 * survives a reload, and most end by requiring that no errors were logged.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A loaded level outside the puzzle windows, mostly through level 1's view.
[Collection("Host")]
public class LevelPlayTests
{
	/// <summary>
	/// Most level 1 tests enter holding this item; the tutorial test enters without it.
	/// </summary>
	const QuestItemType Knife = QuestItemType.LEVEL_1_PAPER_KNIFE;

	/// <summary>
	/// The interaction label, where missing-item feedback, trigger messages and tutorial prompts
	/// appear.
	/// </summary>
	static string Message => Play.Label("GuiControls/InteractiveLabel");

	/// <summary>
	/// Some objects stay active and show or hide only through their Image, so this reads the
	/// Image's enabled flag rather than activeInHierarchy.
	/// </summary>
	static bool Enabled(string path) => Host.Find(path).GetComponent<Image>().enabled;

	static bool Done(QuestStep step) => ClientDataVo.userData.isQuestStepCompleted(step);

	static bool Has(QuestItemType item) => ClientDataVo.userData.HasItem(item);

	[Fact]
	public void LevelLoadsWithItsViewAndPanels()
	{
		Play.Start();
		Play.EnterLevel(1, Knife);
		Assert.True(Play.Shown("GameView(Clone)/Room") && Play.Shown("ItemsGrid/ItemToggle(Clone)"));
		Assert.NotNull(Host.Find("Game(Clone)/Sounds(Clone)"));
		Assert.NotNull(Host.Find("Game(Clone)/QuestTasks(Clone)"));
		Assert.True(Play.Shown("TopMenu/SettingsButton") && Play.Shown("LeftButton") && Play.Shown("RightButton"));
		// Escape from the level opens the settings panel.
		Host.PressKey(KeyCode.Escape);
		Assert.True(Play.Shown("SettingsPanel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LeftRightAndBackMoveBetweenViews()
	{
		Play.Start();
		Play.EnterLevel(1, Knife);
		Play.Tap("RightButton");
		// The door view lies right of the start view and is the rightmost view, so the right
		// button hides there.
		Assert.Equal("door", Host.Find("GameView(Clone)/Door").GetComponent<Image>().sprite.name);
		Assert.False(Play.Shown("RightButton"));
		Play.Tap("LeftButton");
		Play.Tap("LeftButton");
		// Two taps left from the door reach the altar view, passing the room.
		Assert.True(Play.Shown("GameView(Clone)/Altar"));
		Assert.False(Play.Shown("GameView(Clone)/Room"));
		Play.Tap("RightButton");
		Play.Tap("PhoneCupboard/OpenButton");
		// Back closes the open cupboard sub-view and returns to its closed state.
		Play.Tap("BackButton");
		Assert.False(Play.Shown("Cupboard"));
		Assert.True(Play.Shown("PhoneCupboard/OpenButton"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SubViewsOpenCloseAndGatedOnesNeedTheirItemOrTask()
	{
		Play.Start();
		Play.EnterLevel(1, Knife, QuestItemType.LEVEL_1_DOOR_HANDLE);
		Play.Tap("PhoneCupboard/OpenButton");
		Assert.True(Play.Shown("Cupboard"));
		Play.Tap("PhoneCupboard/CloseButton");
		Assert.False(Play.Shown("Cupboard"));
		Play.Tap("Closet/OpenButton");
		// The closet is gated: a plain tap, or the wrong item, only shows the missing message.
		Assert.Equal("Something is missing there...", Message);
		Play.Use(Knife, "Closet/OpenButton");
		Assert.False(Play.Shown("ClosetOpen"));
		// A wrong item is deselected after use.
		Assert.Null(InventaryPanelUI.GetSelectedItem());
		Play.Use(QuestItemType.LEVEL_1_DOOR_HANDLE, "Closet/OpenButton");
		Assert.True(Play.Shown("ClosetOpen/Plunger"));
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_DOOR_HANDLE));
		// The matching door handle opens the closet, is recorded as used and leaves the inventory.
		Assert.Null(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_DOOR_HANDLE));
		Play.Tap("Closet/CloseButton");
		Play.Tap("RightButton");
		Play.Tap("Safe/OpenButton");
		Assert.True(Play.Shown("SafeTask"));
		// Tapping the safe opens its code task, not the open safe, while that step is not done.
		Assert.False(Play.Shown("SafeOpen"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PickedItemsMoveToTheInventory()
	{
		Play.Start();
		Play.EnterLevel(1, Knife);
		Play.Tap("PhoneCupboard/OpenButton");
		Play.Tap("HairPin");
		Assert.False(Play.Shown("HairPin"));
		Assert.True(Has(QuestItemType.LEVEL_1_HAIR_PIN));
		// The inventory cell shows the item's own sprite.
		Assert.Equal("Item_1", InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_HAIR_PIN).transform.Find("ItemImage").GetComponent<Image>().sprite.name);
		Play.Tap("PhoneCupboard/CloseButton");
		// The locker key stays hidden until the wire step is done; moving away and back refreshes
		// the view so that the key appears.
		Assert.False(Play.Shown("LockerKey"));
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_1_STEP_WIRE_CONNECT);
		Play.Tap("RightButton");
		Play.Tap("LeftButton");
		Play.Tap("LockerKey");
		Assert.True(Has(QuestItemType.LEVEL_1_LOCKER_KEY));
		// After a restart the collected items stay out of the scene, and the inventory keeps three
		// cells: the knife, the hair pin and the locker key.
		Play.Start(false);
		Play.EnterLevel(1);
		Assert.False(Play.Shown("LockerKey") || Play.Shown("HairPin"));
		Assert.Equal(3, Host.Find("ItemsGrid").transform.childCount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LadderIsTakenAndPutBackWalletCardLiftsThenIsTakenAndTheCameraFilterCycles()
	{
		Play.Start();
		Play.EnterLevel(7);
		// Level 7 starts with the ladder at the archive only, and tapping the cabinet spot without
		// the ladder completes nothing.
		Assert.True(Enabled("ArchiveLadder") && !Enabled("CabinetLadder"));
		Play.Tap("LadderCabinet");
		Assert.False(Done(QuestStep.LEVEL_7_CABINET_LADDER));
		Play.Use(QuestItemType.PROMO_CROCO_KEY, "LadderArchive");
		Assert.False(Has(QuestItemType.LEVEL_7_LADDER));
		// Of these two identical uses, only the second takes the ladder into the inventory and
		// hides it at the archive.
		Play.Use(QuestItemType.PROMO_CROCO_KEY, "LadderArchive");
		Assert.True(Has(QuestItemType.LEVEL_7_LADDER) && !Enabled("ArchiveLadder"));
		// Putting the ladder at the cabinet completes that step, shows the ladder there and
		// removes it from the inventory.
		Play.Use(QuestItemType.LEVEL_7_LADDER, "LadderCabinet");
		Assert.True(Done(QuestStep.LEVEL_7_CABINET_LADDER) && Enabled("CabinetLadder"));
		Assert.False(Has(QuestItemType.LEVEL_7_LADDER));
		Assert.True(Enabled("CameraNormal") && !Enabled("CameraGreen"));
		// Each camera tap moves to the next filter: green after one tap, and back to normal after
		// three.
		Play.Tap("Room/Camera");
		Assert.True(Done(QuestStep.LEVEL_7_CAMERA_GREEN) && !Done(QuestStep.LEVEL_7_CAMERA_NORMAL));
		Assert.True(Enabled("CameraGreen") && !Enabled("CameraNormal"));
		Play.Tap("Room/Camera");
		Play.Tap("Room/Camera");
		Assert.True(Enabled("CameraNormal") && !Enabled("CameraBlue"));
		// The wallet card needs two taps: the first leaves it in place, the second collects the
		// magnet card into the inventory.
		Play.Tap("Room/WalletCard");
		Assert.True(Play.Shown("Room/WalletCard"));
		Assert.False(Has(QuestItemType.LEVEL_7_MAGNET_CARD));
		Play.Tap("Room/WalletCard");
		Assert.False(Play.Shown("Room/WalletCard"));
		Assert.True(Has(QuestItemType.LEVEL_7_MAGNET_CARD));
		Assert.NotNull(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_7_MAGNET_CARD));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FragmentsArePlacedOnlyInTheirOwnSpot()
	{
		Play.Start();
		Play.EnterLevel(1, Knife, QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1, QuestItemType.LEVEL_1_FLASHLIGHT_ON);
		Play.Tap("LeftButton");
		// Mirror_1's image stays off until its fragment is placed.
		Assert.False(Enabled("Mirror_1"));
		// A fragment used on another mirror's spot is refused with the missing message and
		// deselected.
		Play.Use(QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1, "Mirror_2");
		Assert.Null(InventaryPanelUI.GetSelectedItem());
		Assert.Equal("Something is missing there...", Message);
		Play.Use(QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1, "Mirror_1");
		Assert.True(Enabled("Mirror_1") && ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1));
		Play.Tap("RightButton");
		Play.Tap("RightButton");
		Assert.False(Play.Shown("Door/Lit"));
		// The lit flashlight on the dark corner reveals the lit door, including the fourth safe
		// code digit.
		Play.Use(QuestItemType.LEVEL_1_FLASHLIGHT_ON, "DarkCorner");
		Assert.True(Play.Shown("Door/Lit/SafeCode_4"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CombineAWrongPairAndInfo()
	{
		Play.Start();
		Play.EnterLevel(1, Knife, QuestItemType.LEVEL_1_BATTERY, QuestItemType.LEVEL_1_FLASHLIGHT_OFF, QuestItemType.LEVEL_1_PASSWORD_PAPER);
		Play.Select(Knife);
		// Selecting a second item that does not combine with the first just moves the selection to
		// it.
		Play.Select(QuestItemType.LEVEL_1_BATTERY);
		Assert.Equal(QuestItemType.LEVEL_1_BATTERY, InventaryPanelUI.GetSelectedItem().type);
		// The info button toggles a panel with the selected item's name and picture.
		Play.Tap("InfoButton");
		Assert.Equal("Battery", Play.Label("ItemInfoPanel/NameLabel"));
		Assert.Equal("Item_12", Host.Find("ItemInfoPanel/Item/ItemImage").GetComponent<Image>().sprite.name);
		Play.Tap("InfoButton");
		Assert.False(Play.Shown("ItemInfoPanel"));
		// Battery then flashlight combine: the battery is used up, and the unlit flashlight is
		// replaced in the inventory by the lit one.
		Play.Select(QuestItemType.LEVEL_1_FLASHLIGHT_OFF);
		Assert.True(Has(QuestItemType.LEVEL_1_FLASHLIGHT_ON) && ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_BATTERY));
		Assert.Null(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_FLASHLIGHT_OFF));
		Assert.NotNull(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_FLASHLIGHT_ON));
		// Using the password paper on the info button shows the paper's own info image instead of
		// the name panel.
		Play.Use(QuestItemType.LEVEL_1_PASSWORD_PAPER, "InfoButton");
		Assert.False(Play.Shown("ItemInfoPanel/NameLabel"));
		Assert.Equal("InfoItem_11", Host.Find("InfoItem/ItemImage").GetComponent<Image>().sprite.name);
		Play.Tap("InfoButton");
		Assert.False(Play.Shown("ItemInfoPanel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TriggersGrantItemsOpenTasksAndShowMessages()
	{
		Play.Start();
		Play.EnterLevel(1, Knife, QuestItemType.LEVEL_1_PLUNGER);
		Play.Tap("Bench");
		// A plain trigger shows its message text.
		Assert.Equal("interactive_message_1", Message);
		Play.Tap("Sink");
		Assert.Equal("Something is missing there...", Message);
		// The plunger clears the sink, which hides it and puts the door key into the inventory.
		Play.Use(QuestItemType.LEVEL_1_PLUNGER, "Sink");
		Assert.False(Play.Shown("Sink"));
		Assert.True(Has(QuestItemType.LEVEL_1_DOOR_KEY));
		Assert.NotNull(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_DOOR_KEY));
		Play.Tap("LeftButton");
		Assert.Equal("Awakening", Play.Label("Altar/Inscription"));
		// The toolbox on the altar view opens its task window.
		Play.Tap("Toolbox");
		Assert.True(Play.Shown("ToolboxTask"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheValveRotatesOnceAndCompletesItsStep()
	{
		Play.Start();
		Play.EnterLevel(4);
		Play.Tap("Ventil");
		// The first tap turns the valve and completes its step; a second tap leaves it at 90
		// degrees, and that angle is restored after a restart.
		Assert.True(Done(QuestStep.LEVEL_4_VENTIL_ROTATED));
		Play.Tap("Ventil");
		Assert.Equal(90, Host.Find("Ventil").transform.localEulerAngles.z, 1);
		Play.Start(false);
		Play.EnterLevel(4);
		Assert.Equal(90, Host.Find("Ventil").transform.localEulerAngles.z, 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TutorialLeadsToThePaperKnifeAndKeepsTasksClosed()
	{
		Play.Start();
		Play.EnterLevel(1);
		// Without the knife the tutorial runs, and its prompts lead the player step by step while
		// the right button is disabled.
		Assert.Equal("Click on the telephone cupboard to move closer...", Message);
		Assert.False(Host.Find("RightButton").GetComponent<Button>().interactable);
		// A task window asked for during the tutorial stays closed.
		QuestTaskUI.instance.ShowTask(QuestStep.LEVEL_1_STEP_TOOLBOX, null);
		Play.Tap("PhoneCupboard/OpenButton");
		Assert.False(Play.Shown("ToolboxTask"));
		Assert.Equal("Click on the hairpin to collect an item...", Message);
		Play.Tap("HairPin");
		Assert.Equal("Selecte the hairpin in the item inventary...", Message);
		Play.Select(QuestItemType.LEVEL_1_HAIR_PIN);
		// Two frames let the tutorial react to the selection before its next prompt.
		Host.RunFrames(2);
		Assert.Equal("Select to the drawer to open it!", Message);
		Play.Tap("Drawer/OpenButton");
		Play.Tap("PaperKnife");
		// Collecting the paper knife ends the tutorial with an alert, and the right button is
		// enabled again once the player is back from the sub-view.
		Assert.False(TutorialManager.tutorialActive);
		Assert.Equal("Tutorial completed!", Play.Label("Alert2Button/TitleLabel"));
		Play.Tap("Alert2Button/OkButton");
		Play.Tap("BackButton");
		Assert.True(Host.Find("RightButton").GetComponent<Button>().interactable);
		Play.Start(false);
		Play.EnterLevel(1);
		// After a restart the tutorial does not run again.
		Assert.False(TutorialManager.tutorialActive || Play.Shown("Alert2Button"));
	}

	[Fact]
	public void SettingsPanelAndTopMenu()
	{
		Play.Start();
		Play.EnterLevel(1, Knife);
		Play.Tap("TopMenu/SettingsButton");
		// The settings panel pauses the game and, in this state, shows neither the ad button nor
		// the restore button.
		Assert.True(ClientDataVo.isPaused);
		Assert.False(Play.Shown("SettingsPanel/AdButton") || Play.Shown("SettingsPanel/RestoreButton"));
		Play.Tap("SettingsPanel/MusicToggle");
		Play.Tap("SettingsPanel/SfxToggle");
		Assert.True(AudioManager.instance.musicMute && AudioManager.instance.sfxMute);
		Play.Tap("SettingsPanel/LanguageStateBtn");
		// The language button switches the interface to Russian.
		Assert.Equal("ПРОДОЛЖИТЬ", Play.Label("SettingsPanel/ContinueButton"));
		Play.Tap("SettingsPanel/ContinueButton");
		Assert.False(Play.Shown("SettingsPanel") || ClientDataVo.isPaused);
		Assert.Equal("0", Play.Label("HintsCount"));
		Assert.False(Play.Shown("HintsAlert"));
		// With zero hints a reminder appears after about a minute of play, and tapping the hint
		// button dismisses it; after a restart it does not come back.
		Host.RunSeconds(61);
		Assert.True(Play.Shown("HintsAlert"));
		Play.Tap("TopMenu/HintButton");
		Assert.False(Play.Shown("HintsAlert"));
		Play.Start(false);
		Play.EnterLevel(1);
		Host.RunSeconds(61);
		Assert.False(Play.Shown("HintsAlert"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CompletedLevelShowsTimePlaceStarsAndOpensTheNext()
	{
		Play.Start();
		// Saves a level time of 900 s before entering, which the completion text shows as 15
		// minutes, 00:15:0...
		PrefsData.Write(900f, "levelTime");
		Play.EnterLevel(1, Knife);
		Play.Tap("RightButton");
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_1_STEP_FINAL_TASK);
		Play.Tap("ExitDoor/OpenButton");
		// The exit plays its animation first; the complete panel appears and the inventory stays
		// hidden only after the animation, 1.5 s later.
		Assert.True(Play.Shown("Exit/Animation"));
		Assert.False(Play.Shown("GameCompletePanel") || Play.Shown("InventaryPanel"));
		Host.RunSeconds(1.5f);
		string text = Play.Label("GameCompletePanel/TextLabel");
		Assert.Contains("Your time: <size=50><color='green'>00:15:0", text);
		Assert.Contains("Your place: <size=50><color='green'>1000<", text);
		// Four star images are enabled, the same four stars are saved under completedLevelStars_1,
		// and completing the level also clears the collected items.
		Assert.Equal(4, System.Array.FindAll(Host.Find("StarsPanel").GetComponentsInChildren<Image>(), star => star.enabled).Length);
		Assert.Equal("level_1", Host.Find("GameCompletePanel/LevelImage").GetComponent<Image>().sprite.name);
		Assert.True(ClientDataVo.userData.IsLevelCompleted(1));
		Assert.Empty(ClientDataVo.userData.collectedItems);
		Play.Tap("GameCompletePanel/CloseButton");
		Assert.True(Play.Shown("EnterGamePanel/PlayButton"));
		int stars = 0;
		PrefsData.ReadInt(ref stars, "completedLevelStars_1");
		Assert.Equal(4, stars);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PhoneTimerCountsRingsAndStopsAtThePhone()
	{
		Play.Start();
		// Seeds the saved timer so that the clock starts close to zero.
		PrefsData.Write(590f, "timerPass");
		Play.EnterLevel(1, Knife);
		Assert.Equal("00:09", Play.Label("Room/Clock"));
		Play.Tap("TopMenu/SettingsButton");
		// While the game is paused the clock does not run, so no ring is counted.
		Host.RunSeconds(20);
		Play.Tap("SettingsPanel/ContinueButton");
		Assert.Equal(0, ClientDataVo.userData.telephoneRing);
		// Ten seconds of play run the clock out: it shows 00:00, the ring sound loops and the ring
		// count becomes 1.
		Assert.Contains("> AudioManager sound: phone_ring (looped)", Play.Logged(() => Host.RunSeconds(10)));
		Assert.Equal("00:00", Play.Label("Room/Clock"));
		Assert.Equal(1, ClientDataVo.userData.telephoneRing);
		var log = Play.Logged(() =>
		{
			Play.Tap("PhoneCupboard/OpenButton");
			Play.Tap("Phone/OpenButton");
		});
		// Picking up the phone stops the ring, plays the pick sound and raises the count to 2; the
		// clock stays at zero after a restart.
		Assert.Equal(2, ClientDataVo.userData.telephoneRing);
		Assert.Contains("> AudioManager stopped: phone_ring", log);
		Assert.Contains("> AudioManager sound: phone_pick", log);
		Play.Start(false);
		Play.EnterLevel(1);
		Assert.Equal("00:00", Play.Label("Room/Clock"));
		Assert.Empty(Host.Errors);
	}
}
