using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 4 (jobs A5, A7-A17): a loaded level outside the puzzle windows, through level 1's view.
[Collection("Host")]
public class LevelPlayTests
{
	// Enters level 1 holding the given items; the paper knife ends the tutorial.
	static void Level1(params QuestItemType[] items)
	{
		Play.Start();
		foreach (QuestItemType item in items)
			ClientDataVo.userData.PickedItem(item);
		Play.EnterLevel(1);
	}

	static void Select(QuestItemType item)
	{
		Host.Tap(InventaryPanelUI.GetInventaryItem(item).gameObject);
	}

	static string Message => Play.Label("GuiControls/InteractiveLabel");

	[Fact]
	public void A5_LevelLoadsWithItsViewAndPanels()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Assert.True(Play.Shown("GameView(Clone)/Room"));
		Assert.NotNull(Host.Find("Game(Clone)/Sounds(Clone)"));
		Assert.NotNull(Host.Find("Game(Clone)/QuestTasks(Clone)"));
		Assert.True(Play.Shown("InventaryPanel/ItemPanel/ItemsGrid/ItemToggle(Clone)"));
		Assert.True(Play.Shown("TopMenu/SettingsButton") && Play.Shown("GuiControls/LeftButton") && Play.Shown("GuiControls/RightButton"));
		Assert.False(LoadingScreenUI.isActive);
		Host.PressKey(KeyCode.Escape);
		Assert.True(Play.Shown("SettingsPanel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A7_LeftRightAndBackMoveBetweenViews()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Play.Tap("RightButton");
		Assert.True(Play.Shown("GameView(Clone)/Door"));
		Assert.Equal("door", Host.Find("GameView(Clone)/Door").GetComponent<Image>().sprite.name);
		Assert.False(Play.Shown("RightButton"));
		Play.Tap("LeftButton");
		Play.Tap("LeftButton");
		Assert.True(Play.Shown("GameView(Clone)/Altar"));
		Assert.False(Play.Shown("GameView(Clone)/Room"));
		Play.Tap("RightButton");
		Play.Tap("PhoneCupboard/OpenButton");
		Assert.True(Play.Shown("Cupboard"));
		Play.Tap("BackButton");
		Assert.False(Play.Shown("Cupboard"));
		Assert.True(Play.Shown("PhoneCupboard/OpenButton"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A8_A10_SubViewsOpenCloseAndGatedOnesNeedTheirItemOrTask()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE, QuestItemType.LEVEL_1_DOOR_HANDLE);
		Play.Tap("PhoneCupboard/OpenButton");
		Assert.True(Play.Shown("Cupboard"));
		Play.Tap("PhoneCupboard/CloseButton");
		Assert.False(Play.Shown("Cupboard"));
		Play.Tap("Closet/OpenButton");
		Assert.False(Play.Shown("ClosetOpen"));
		Assert.Equal("Something is missing there...", Message);
		Select(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Play.Tap("Closet/OpenButton");
		Assert.False(Play.Shown("ClosetOpen"));
		Assert.Null(InventaryPanelUI.GetSelectedItem());
		Select(QuestItemType.LEVEL_1_DOOR_HANDLE);
		Play.Tap("Closet/OpenButton");
		Assert.True(Play.Shown("ClosetOpen/Plunger"));
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_DOOR_HANDLE));
		Assert.Null(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_DOOR_HANDLE));
		Play.Tap("Closet/CloseButton");
		Play.Tap("RightButton");
		Play.Tap("Safe/OpenButton");
		Assert.True(Play.Shown("SafeTask"));
		Assert.False(Play.Shown("SafeOpen"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A10_AnyLevel2DoorKeyUsesAllFive()
	{
		Play.Start();
		ClientDataVo.userData.currentLevel = 2;
		for (var key = QuestItemType.LEVEL_2_DOOR_KEY_1; key <= QuestItemType.LEVEL_2_DOOR_KEY_5; key++)
			ClientDataVo.userData.PickedItem(key);
		Play.EnterLevel(2);
		Select(QuestItemType.LEVEL_2_DOOR_KEY_3);
		Assert.True(QuestTaskUI.instance.CheckItemToOpen(QuestItemType.LEVEL_2_DOOR_KEY_3));
		Assert.Empty(ClientDataVo.userData.collectedItems);
		Assert.Equal(5, ClientDataVo.userData.usedItems.Count);
		Assert.Null(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_2_DOOR_KEY_5));
	}

	[Fact]
	public void A9_PickedItemsMoveToTheInventory()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Play.Tap("PhoneCupboard/OpenButton");
		Play.Tap("HairPin");
		Assert.False(Play.Shown("HairPin"));
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_HAIR_PIN));
		Assert.Equal("Item_1", InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_HAIR_PIN).transform.Find("ItemImage").GetComponent<Image>().sprite.name);
		Play.Tap("PhoneCupboard/CloseButton");
		Assert.False(Play.Shown("LockerKey"));
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_1_STEP_WIRE_CONNECT);
		Play.Tap("RightButton");
		Play.Tap("LeftButton");
		Play.Tap("LockerKey");
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_LOCKER_KEY));
		Assert.False(Play.Shown("LockerKey"));
		Play.Start(false);
		Play.EnterLevel(1);
		Assert.False(Play.Shown("LockerKey"));
		Assert.Equal(3, Host.Find("ItemsGrid").transform.childCount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A11_FragmentsArePlacedOnlyInTheirOwnSpot()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE, QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1, QuestItemType.LEVEL_1_FLASHLIGHT_ON);
		Play.Tap("LeftButton");
		Assert.False(Host.Find("Mirror_1").GetComponent<Image>().enabled);
		Select(QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1);
		Play.Tap("Mirror_2");
		Assert.Null(InventaryPanelUI.GetSelectedItem());
		Assert.Equal("Something is missing there...", Message);
		Select(QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1);
		Play.Tap("Mirror_1");
		Assert.True(Host.Find("Mirror_1").GetComponent<Image>().enabled);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1));
		Play.Tap("RightButton");
		Play.Tap("RightButton");
		Assert.False(Play.Shown("Door/Lit"));
		Select(QuestItemType.LEVEL_1_FLASHLIGHT_ON);
		Play.Tap("DarkCorner");
		Assert.True(Play.Shown("Door/Lit/SafeCode_4"));
		Assert.False(Play.Shown("DarkCorner"));
		Assert.Equal(ClientDataVo.userData.safeCode[3].ToString(), Host.Find("SafeCode_4").GetComponent<Image>().sprite.name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A12_CombineAWrongPairAndInfo()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE, QuestItemType.LEVEL_1_BATTERY, QuestItemType.LEVEL_1_FLASHLIGHT_OFF, QuestItemType.LEVEL_1_PASSWORD_PAPER);
		Select(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Select(QuestItemType.LEVEL_1_BATTERY);
		Assert.Equal(QuestItemType.LEVEL_1_BATTERY, InventaryPanelUI.GetSelectedItem().type);
		Play.Tap("InfoButton");
		Assert.Equal("Battery", Play.Label("ItemInfoPanel/NameLabel"));
		Assert.Equal("Item_12", Host.Find("ItemInfoPanel/Item/ItemImage").GetComponent<Image>().sprite.name);
		Play.Tap("InfoButton");
		Assert.False(Play.Shown("ItemInfoPanel"));
		Select(QuestItemType.LEVEL_1_FLASHLIGHT_OFF);
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_FLASHLIGHT_ON));
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_BATTERY));
		Assert.Null(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_FLASHLIGHT_OFF));
		Assert.NotNull(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_FLASHLIGHT_ON));
		Select(QuestItemType.LEVEL_1_PASSWORD_PAPER);
		Play.Tap("InfoButton");
		Assert.True(Play.Shown("ItemInfoPanel/InfoItem"));
		Assert.False(Play.Shown("ItemInfoPanel/NameLabel"));
		Assert.Equal("InfoItem_11", Host.Find("InfoItem/ItemImage").GetComponent<Image>().sprite.name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A13_TriggersGrantItemsOpenTasksAndShowMessages()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE, QuestItemType.LEVEL_1_PLUNGER);
		Play.Tap("Bench");
		Assert.Equal("interactive_message_1", Message);
		Play.Tap("Sink");
		Assert.True(Play.Shown("Sink"));
		Assert.Equal("Something is missing there...", Message);
		Select(QuestItemType.LEVEL_1_PLUNGER);
		Play.Tap("Sink");
		Assert.False(Play.Shown("Sink"));
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_DOOR_KEY));
		Assert.NotNull(InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_DOOR_KEY));
		Play.Tap("LeftButton");
		Assert.Equal("Awakening", Play.Label("Altar/Inscription"));
		Play.Tap("Toolbox");
		Assert.True(Play.Shown("ToolboxTask"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A14_TutorialLeadsToThePaperKnifeAndKeepsTasksClosed()
	{
		Level1();
		Assert.Equal("Click on the telephone cupboard to move closer...", Message);
		Assert.False(Host.Find("RightButton").GetComponent<Button>().interactable);
		Play.Tap("PhoneCupboard/OpenButton");
		Assert.Equal("Click on the hairpin to collect an item...", Message);
		Play.Tap("HairPin");
		Assert.Equal("Selecte the hairpin in the item inventary...", Message);
		Select(QuestItemType.LEVEL_1_HAIR_PIN);
		Host.RunFrames(2);
		Assert.Equal("Select to the drawer to open it!", Message);
		Play.Tap("Drawer/OpenButton");
		Play.Tap("PaperKnife");
		Assert.False(TutorialManager.tutorialActive);
		Assert.Equal("Tutorial completed!", Play.Label("Alert2Button/TitleLabel"));
		Play.Tap("Alert2Button/OkButton");
		Play.Tap("BackButton");
		Assert.True(Host.Find("RightButton").GetComponent<Button>().interactable);
		Play.Start(false);
		Play.EnterLevel(1);
		Assert.False(TutorialManager.tutorialActive);
		Assert.False(Play.Shown("Alert2Button"));
	}

	[Fact]
	public void A14_TasksStayClosedDuringTheTutorial()
	{
		Level1();
		QuestTaskUI.instance.ShowTask(QuestStep.LEVEL_1_STEP_TOOLBOX, null);
		Host.RunFrames(2);
		Assert.False(Play.Shown("ToolboxTask"));
	}

	[Fact]
	public void A15_SettingsPanelAndTopMenu()
	{
		Level1(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Play.Tap("TopMenu/SettingsButton");
		Assert.True(ClientDataVo.isPaused);
		Assert.False(Play.Shown("SettingsPanel/AdButton") || Play.Shown("SettingsPanel/RestoreButton"));
		Play.Tap("SettingsPanel/MusicToggle");
		Play.Tap("SettingsPanel/SfxToggle");
		Assert.True(AudioManager.instance.musicMute && AudioManager.instance.sfxMute);
		Play.Tap("SettingsPanel/LanguageStateBtn");
		Assert.Equal("ПРОДОЛЖИТЬ", Play.Label("SettingsPanel/ContinueButton"));
		Play.Tap("SettingsPanel/ContinueButton");
		Assert.False(Play.Shown("SettingsPanel"));
		Assert.False(ClientDataVo.isPaused);
		Assert.Equal("0", Play.Label("HintsCount"));
		Assert.False(Play.Shown("HintsAlert"));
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

	// The exit door opens once the door lock is solved: its animation plays, then the level is complete.
	static void OpenExit()
	{
		Play.Tap("RightButton");
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_1_STEP_FINAL_TASK);
		Play.Tap("ExitDoor/OpenButton");
	}

	[Fact]
	public void A16_CompletedLevelShowsTimePlaceStarsAndOpensTheNext()
	{
		Play.Start();
		PrefsData.Write(900f, "levelTime");
		ClientDataVo.userData.PickedItem(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Play.EnterLevel(1);
		OpenExit();
		Assert.True(Play.Shown("Exit/Animation"));
		Assert.False(Play.Shown("GameCompletePanel"));
		Host.RunSeconds(1.5f);
		Assert.True(Play.Shown("GameCompletePanel"));
		Assert.Contains("Your time: <size=50><color='green'>00:15:0", Play.Label("GameCompletePanel/TextLabel"));
		Assert.Contains("Your place: <size=50><color='green'>1000<", Play.Label("GameCompletePanel/TextLabel"));
		Assert.Equal(4, Host.Find("StarsPanel").GetComponentsInChildren<Image>().Length - System.Array.FindAll(Host.Find("StarsPanel").GetComponentsInChildren<Image>(), i => !i.enabled).Length);
		Assert.Equal("level_1", Host.Find("GameCompletePanel/LevelImage").GetComponent<Image>().sprite.name);
		Assert.True(ClientDataVo.userData.IsLevelCompleted(1));
		Assert.Empty(ClientDataVo.userData.collectedItems);
		Play.Tap("GameCompletePanel/CloseButton");
		Play.Tap("PlayButton");
		Play.Tap("Level_2");
		Assert.Equal(2, ClientDataVo.userData.currentLevel);
		Assert.True(Play.Shown("TopMenu"));
		int stars = 0;
		PrefsData.ReadInt(ref stars, "completedLevelStars_1");
		Assert.Equal(4, stars);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A16_TheLastLevelEndsWithTheInterstitial()
	{
		Play.Start();
		ClientDataVo.userData.currentLevel = 8;
		ClientDataVo.uiCloseCallback();
		Host.RunFrames(30);
		QuestTaskUI.instance.ShowTask(QuestStep.LEVEL_COMPLETE, null);
		Host.RunFrames(2);
		Play.Tap("GameCompletePanel/CloseButton");
		Assert.True(Play.Shown("InterstitialPanel"));
		Play.Tap("InterstitialPanel/CloseButton");
		Assert.True(Play.Shown("EnterGamePanel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A17_PhoneTimerCountsRingsAndStopsAtThePhone()
	{
		Play.Start();
		PrefsData.Write(590f, "timerPass");
		ClientDataVo.userData.PickedItem(QuestItemType.LEVEL_1_PAPER_KNIFE);
		Play.EnterLevel(1);
		Assert.Equal("00:09", Play.Label("Room/Clock"));
		Play.Tap("TopMenu/SettingsButton");
		Host.RunSeconds(20);
		Play.Tap("SettingsPanel/ContinueButton");
		Assert.Equal(0, ClientDataVo.userData.telephoneRing);
		Host.RunSeconds(10);
		Assert.Equal("00:00", Play.Label("Room/Clock"));
		Assert.Equal(1, ClientDataVo.userData.telephoneRing);
		Assert.Contains("phone_ring", AudioManager.instance.loopedSounds);
		Play.Tap("PhoneCupboard/OpenButton");
		Play.Tap("Phone/OpenButton");
		Assert.Equal(2, ClientDataVo.userData.telephoneRing);
		Assert.Empty(AudioManager.instance.loopedSounds);
		Assert.Equal("phone_pick", AudioManager.instance.lastSound);
		Assert.Empty(Host.Errors);
	}

	static bool Enabled(string path) => Host.Find(path).GetComponent<Image>().enabled;

	[Fact]
	public void A9_A13_LadderIsTakenAndPutBackAndTheCameraFilterCycles()
	{
		Play.Start();
		Play.EnterLevel(7);
		Assert.True(Enabled("ArchiveLadder") && !Enabled("CabinetLadder"));
		Play.Tap("LadderCabinet");
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_CABINET_LADDER));
		Select(QuestItemType.PROMO_CROCO_KEY);
		Play.Tap("LadderArchive");
		Assert.False(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_7_LADDER));
		Select(QuestItemType.PROMO_CROCO_KEY);
		Play.Tap("LadderArchive");
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_7_LADDER));
		Assert.False(Enabled("ArchiveLadder"));
		Select(QuestItemType.LEVEL_7_LADDER);
		Play.Tap("LadderCabinet");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_CABINET_LADDER));
		Assert.False(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_7_LADDER));
		Assert.True(Enabled("CabinetLadder"));
		Assert.True(Enabled("CameraNormal") && !Enabled("CameraGreen"));
		Play.Tap("Room/Camera");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_CAMERA_GREEN));
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_CAMERA_NORMAL));
		Assert.True(Enabled("CameraGreen") && !Enabled("CameraNormal"));
		Play.Tap("Room/Camera");
		Play.Tap("Room/Camera");
		Assert.True(Enabled("CameraNormal") && !Enabled("CameraBlue"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A13_TheValveRotatesOnceAndCompletesItsStep()
	{
		Play.Start();
		Play.EnterLevel(4);
		Play.Tap("Ventil");
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_VENTIL_ROTATED));
		Assert.Equal(90, Host.Find("Ventil").transform.localEulerAngles.z, 1);
		Play.Tap("Ventil");
		Assert.Equal(90, Host.Find("Ventil").transform.localEulerAngles.z, 1);
		Play.Start(false);
		Play.EnterLevel(4);
		Assert.Equal(90, Host.Find("Ventil").transform.localEulerAngles.z, 1);
		Assert.Empty(Host.Errors);
	}
}
