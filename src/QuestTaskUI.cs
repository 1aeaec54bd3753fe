/*
 * Dispatches quest puzzle windows. OnChildParse attaches a task component to each child matched by
 * name. ShowTask maps a QuestStep to one of those components, moves it under this panel and opens
 * it, or completes the step directly when the step has no window. ShowTask stores the view to
 * open, the callback and the auto-show flag in fields that TaskClosed or TriggerTaskComplete later
 * use and clear, so only one pending flow is tracked at a time. Other public methods check the
 * selected inventory item against a required type, consume items, show messages and complete the
 * pool-ball order step.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class QuestTaskUI : ClipUI
{
	/// <summary>
	/// Static handle assigned in OnInit. If several instances initialize, the last one wins.
	/// </summary>
	public static QuestTaskUI instance = null;

	/// <summary>
	/// Each task field is filled by OnChildParse from the child with the matching name. A field
	/// stays null if no such child exists.
	/// </summary>
	private ToolboxTaskUI toolboxTask = null;
	private SafeTaskUI safexTask = null;
	private DoorLockTaskUI doorTask = null;
	private WireTaskUI wireTask = null;

    private DigitalCodeUI digitalCOdeTask = null;
    private SurgerySafeTaskUI surgeryTaskUI = null;
    private MathTaskUI mathTaskUI = null;
    private ResultCodeTaskUI resultCodeTaskUI = null;
    private PadLockUI padLockTaskUI = null;

    private BarSafeTaskUI barSafeTaskUI = null;
    /// <summary>
    /// Three separate UnblockTaskUI instances, one for each SafeUnblock child, each chosen by its
    /// own LEVEL_3_SAFE_UNBLOCK step in ShowTask.
    /// </summary>
    private UnblockTaskUI unblockTask1UI = null;
    private UnblockTaskUI unblockTask2UI = null;
    private UnblockTaskUI unblockTask3UI = null;

    private KitchenSpinnerUI kitchenSpinnerUI = null;
    private SchemeTaskUI schemeTaskUI = null;
    private ElevatorCodeTaskUI elevatorCodeTaskUI = null;
    private PinCodeTaskUI pinCodeTaskUI = null;

    private PathRiddleTaskUI pathRiddleTaskUI = null;
    private PowerGeneratorTaskUI powerGeneratorTaskUI = null;
    private BedroomSafeTaskUI bedroomSafeTaskUI = null;
    private SwitchboardTaskUI switchboardTaskUI = null;
    private BedroomCabinetTaskUI bedroomCabinetTaskUI = null;
    private EncryptionDotsTaskUI encryptionDotsTaskUI = null;
    private EncryptionRubicsTaskUI encryptionRubicsTaskUI = null;
    private ComputerMapTaskUI computerMapTaskUI = null;
    private LabMirrorTaskUI labMirrorTaskUI = null;
    private LabCabinetTaskUI labCabinetTaskUI = null;
    private BladesBoxTaskUI bladesBoxTaskUI = null;
    private EncryptionPasswordTaskUI encryptionPasswordTaskUI = null;

    private LockPickTaskUI lockPickTaskUI = null;
    private SafeLockTaskUI safeLockTaskUI = null;
    private WallLockTaskUI wallLockTaskUI = null;
    private CapsuleTaskUI capsuleTaskUI = null;
    private SecretCasketTaskUI secretCasketTaskUI = null;
    private CommodeLockTaskUI commodeLockTaskUI = null;
    private PhoneTaskUI phoneTaskUI = null;

    private Lock1973TaskUI lock1973TaskUI = null;
    private LockGb24TaskUI lockGb24TaskUI = null;
    private OfficeAlarmTaskUI officeAlarmTaskUI = null;
    private TrianglesLockTaskUI trianglesLockTaskUI = null;
    private SymbolsTaskUI symbolsTaskUI = null;
    private ArchiveLightboardTaskUI archiveLightboardTaskUI = null;
    private ToolboxKeyTaskUI toolboxKeyTaskUI = null;
    private LasersTaskUI lasersTaskUI = null;
    private ClockTaskUI clockTaskUI = null;

    private DeskCardsLockTaskUI deskCardsLockTaskUI = null;
    private ArrowsTaskUI arrowsTaskUI = null;
    private ChainsLockTaskUI chainsLockTaskUI = null;
    private FireplaceBlocksTaskUI fireplaceBlocksTaskUI = null;
    private LabyrinthTaskUI labyrinthTaskUI = null;
    private ToolboxLockTaskUI toolboxLockTaskUI = null;
    private EmblemLockTaskUI emblemLockTaskUI = null;
    private LatinLockTaskUI latinLockTaskUI = null;
    private ShapesTaskUI shapesTaskUI = null;

    /// <summary>
    /// Invoked by LevelCompleted after the level statistic is sent. It is assigned from outside
    /// this class.
    /// </summary>
    public Action gameCompleteCallback = null;

	/// <summary>
	/// Task window that is currently open. ShowTask sets it and TaskClosed clears it.
	/// </summary>
	public CommonTaskUI activeTask = null;
	/// <summary>
	/// These three fields describe the flow from the last ShowTask call. They are cleared only
	/// after a completion, so a task closed unfinished leaves them in place until the next ShowTask
	/// overwrites them.
	/// </summary>
	private InteractiveView viewToOpen = null;
	private Action completeCallback = null;
	private bool autoShow = false;

	protected override void OnInit ()
	{
		// instance is assigned before base.OnInit, so it is already set while the base
		// initialization runs.
		instance = this;

		base.OnInit ();

		visible = true;
	}

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        // Matching uses the exact child name. Each match adds the task component and returns
        // CONTINUE, and any unmatched child falls through to the base handling.
        switch (child.name)
		{
			case "ToolboxTask":		toolboxTask = AddComponent<ToolboxTaskUI>(child);		return ChildrenParseResult.CONTINUE;
            case "SafeTask":   		safexTask = AddComponent<SafeTaskUI>(child);   			return ChildrenParseResult.CONTINUE;
            case "DoorLockTask":	doorTask = AddComponent<DoorLockTaskUI>(child);			return ChildrenParseResult.CONTINUE;
            case "WireTask":		wireTask = AddComponent<WireTaskUI>(child);				return ChildrenParseResult.CONTINUE;

            case "DigitalCode":		digitalCOdeTask = AddComponent<DigitalCodeUI>(child);	return ChildrenParseResult.CONTINUE;
            case "SurgerySafe":		surgeryTaskUI = AddComponent<SurgerySafeTaskUI>(child);	return ChildrenParseResult.CONTINUE;
            case "MathTask":		mathTaskUI = AddComponent<MathTaskUI>(child);	        return ChildrenParseResult.CONTINUE;
            case "ResultInsertTask":resultCodeTaskUI = AddComponent<ResultCodeTaskUI>(child);return ChildrenParseResult.CONTINUE;
            case "PadLock":         padLockTaskUI = AddComponent<PadLockUI>(child);	        return ChildrenParseResult.CONTINUE;

            case "BarSafeTask":         barSafeTaskUI = AddComponent<BarSafeTaskUI>(child);	        return ChildrenParseResult.CONTINUE;
            case "SafeUnblock_1":       unblockTask1UI = AddComponent<UnblockTaskUI>(child);	    return ChildrenParseResult.CONTINUE;
            case "SafeUnblock_2":       unblockTask2UI = AddComponent<UnblockTaskUI>(child);	    return ChildrenParseResult.CONTINUE;
            case "SafeUnblock_3":       unblockTask3UI = AddComponent<UnblockTaskUI>(child);        return ChildrenParseResult.CONTINUE;
            case "KitchenCircleTask":   kitchenSpinnerUI = AddComponent<KitchenSpinnerUI>(child);   return ChildrenParseResult.CONTINUE;
            case "SchemeTask":          schemeTaskUI = AddComponent<SchemeTaskUI>(child);           return ChildrenParseResult.CONTINUE;
            case "ElevatorCodeTask":    elevatorCodeTaskUI = AddComponent<ElevatorCodeTaskUI>(child);return ChildrenParseResult.CONTINUE;
            case "PinCodeTask":         pinCodeTaskUI = AddComponent<PinCodeTaskUI>(child);         return ChildrenParseResult.CONTINUE;
            
            case "PathRiddleTask":          pathRiddleTaskUI = AddComponent<PathRiddleTaskUI>(child);                   return ChildrenParseResult.CONTINUE;
            case "PowerGeneratorTask":      powerGeneratorTaskUI = AddComponent<PowerGeneratorTaskUI>(child);           return ChildrenParseResult.CONTINUE;
            case "BedroomSafeTask":         bedroomSafeTaskUI = AddComponent<BedroomSafeTaskUI>(child);                 return ChildrenParseResult.CONTINUE;
            case "SwitchboardTask":         switchboardTaskUI = AddComponent<SwitchboardTaskUI>(child);                 return ChildrenParseResult.CONTINUE;
            case "BedroomCabinetTask":      bedroomCabinetTaskUI = AddComponent<BedroomCabinetTaskUI>(child);           return ChildrenParseResult.CONTINUE;
            case "EncryptionDotsTask":      encryptionDotsTaskUI = AddComponent<EncryptionDotsTaskUI>(child);           return ChildrenParseResult.CONTINUE;
            case "EncryptionRubicsTask":    encryptionRubicsTaskUI = AddComponent<EncryptionRubicsTaskUI>(child);       return ChildrenParseResult.CONTINUE;
            case "ComputerMapTask":         computerMapTaskUI = AddComponent<ComputerMapTaskUI>(child);                 return ChildrenParseResult.CONTINUE;
            case "LabMirrorTask":           labMirrorTaskUI = AddComponent<LabMirrorTaskUI>(child);                     return ChildrenParseResult.CONTINUE;
            case "LabCabinetTask":          labCabinetTaskUI = AddComponent<LabCabinetTaskUI>(child);                   return ChildrenParseResult.CONTINUE;
            case "BladesBoxTask":           bladesBoxTaskUI = AddComponent<BladesBoxTaskUI>(child);                     return ChildrenParseResult.CONTINUE;
            case "EncryptionPasswordTask":  encryptionPasswordTaskUI = AddComponent<EncryptionPasswordTaskUI>(child);   return ChildrenParseResult.CONTINUE;
            
            case "LockPickTask":            lockPickTaskUI = AddComponent<LockPickTaskUI>(child);                       return ChildrenParseResult.CONTINUE;
            case "SafeLockTask":            safeLockTaskUI = AddComponent<SafeLockTaskUI>(child);                       return ChildrenParseResult.CONTINUE;
            case "WallLockTask":            wallLockTaskUI = AddComponent<WallLockTaskUI>(child);                       return ChildrenParseResult.CONTINUE;
            case "CapsuleTask":            capsuleTaskUI = AddComponent<CapsuleTaskUI>(child);                          return ChildrenParseResult.CONTINUE;
            case "SecretCasketTask":            secretCasketTaskUI = AddComponent<SecretCasketTaskUI>(child);           return ChildrenParseResult.CONTINUE;
            case "CommodeLockTask":            commodeLockTaskUI = AddComponent<CommodeLockTaskUI>(child);              return ChildrenParseResult.CONTINUE;
            case "PhoneTask":            phoneTaskUI = AddComponent<PhoneTaskUI>(child);                                return ChildrenParseResult.CONTINUE;

            case "Lock1973Task":            lock1973TaskUI = AddComponent<Lock1973TaskUI>(child);                       return ChildrenParseResult.CONTINUE;
            case "LockGb24Task":            lockGb24TaskUI = AddComponent<LockGb24TaskUI>(child);                       return ChildrenParseResult.CONTINUE;
            case "OfficeAlarmTask":         officeAlarmTaskUI = AddComponent<OfficeAlarmTaskUI>(child);                 return ChildrenParseResult.CONTINUE;
            case "TrianglesLockTask":       trianglesLockTaskUI = AddComponent<TrianglesLockTaskUI>(child);             return ChildrenParseResult.CONTINUE;
            case "SymbolsTask":             symbolsTaskUI = AddComponent<SymbolsTaskUI>(child);                         return ChildrenParseResult.CONTINUE;
            case "ArchiveLightboardTask":   archiveLightboardTaskUI = AddComponent<ArchiveLightboardTaskUI>(child);    return ChildrenParseResult.CONTINUE;
            case "ToolboxKeyTask":          toolboxKeyTaskUI = AddComponent<ToolboxKeyTaskUI>(child);                   return ChildrenParseResult.CONTINUE;
            case "LasersTask":              lasersTaskUI = AddComponent<LasersTaskUI>(child);                           return ChildrenParseResult.CONTINUE;
            case "ClockTask":              clockTaskUI = AddComponent<ClockTaskUI>(child);                              return ChildrenParseResult.CONTINUE;

            case "DeskCardsLockTask":         deskCardsLockTaskUI = AddComponent<DeskCardsLockTaskUI>(child); return ChildrenParseResult.CONTINUE;
            case "ArrowsTask":                arrowsTaskUI = AddComponent<ArrowsTaskUI>(child);               return ChildrenParseResult.CONTINUE;
            case "ChainsLockTask":            chainsLockTaskUI = AddComponent<ChainsLockTaskUI>(child);       return ChildrenParseResult.CONTINUE;
            case "FireplaceBlocksTask":       fireplaceBlocksTaskUI = AddComponent<FireplaceBlocksTaskUI>(child);return ChildrenParseResult.CONTINUE;
            case "LabyrinthTask":             labyrinthTaskUI = AddComponent<LabyrinthTaskUI>(child);         return ChildrenParseResult.CONTINUE;
            case "ToolboxLockTask":           toolboxLockTaskUI = AddComponent<ToolboxLockTaskUI>(child);     return ChildrenParseResult.CONTINUE;
            case "EmblemLockTask":            emblemLockTaskUI = AddComponent<EmblemLockTaskUI>(child);       return ChildrenParseResult.CONTINUE;
            case "LatinLockTask":             latinLockTaskUI = AddComponent<LatinLockTaskUI>(child);         return ChildrenParseResult.CONTINUE;
            case "ShapesTask":                shapesTaskUI = AddComponent<ShapesTaskUI>(child);               return ChildrenParseResult.CONTINUE;
		}
		
		return base.OnChildParse (child, index);
    }

	public void ShowTask (QuestStep step, InteractiveView viewToOpen, Action completeCallback = null, bool showOnComplete = true)
	{
        // During the tutorial the call is dropped before any field is stored, so no window opens
        // and neither the view nor the callback is kept.
        if (TutorialManager.tutorialActive)
            return;

		// The fields are stored before the switch because several cases recurse or complete at
		// once and read them in TriggerTaskComplete.
		autoShow = showOnComplete;
		this.completeCallback = completeCallback;
		this.viewToOpen = viewToOpen;

		switch(step)
		{
			case QuestStep.LEVEL_1_STEP_TOOLBOX:	activeTask = toolboxTask;	break;
            case QuestStep.LEVEL_1_STEP_SAFE:       activeTask = safexTask;     break;
            case QuestStep.LEVEL_1_STEP_FINAL_TASK: activeTask = doorTask;      break;
            case QuestStep.LEVEL_1_STEP_WIRE_CONNECT:activeTask = wireTask;     break;
            // LEVEL_COMPLETE opens no window and returns before activeTask is changed.
            case QuestStep.LEVEL_COMPLETE:          LevelCompleted();           return;
            case QuestStep.LEVEL_2_DIGITAL_CODE_TASK:activeTask = digitalCOdeTask;      break;
            case QuestStep.LEVEL_2_SURGERY_SAFE:     activeTask = surgeryTaskUI;      break;
            case QuestStep.LEVEL_2_VALUE_RESULT:     activeTask = resultCodeTaskUI;      break;
            case QuestStep.LEVEL_2_EXPRESSION_RESULT:activeTask = mathTaskUI;      break;
            case QuestStep.LEVEL_3_PADLOCK:          activeTask = padLockTaskUI;      break;
            
            case QuestStep.LEVEL_3_BAR_SAFE:          activeTask = barSafeTaskUI;      break;
            case QuestStep.LEVEL_3_SAFE_UNBLOCK_1:          activeTask = unblockTask1UI;      break;
            case QuestStep.LEVEL_3_SAFE_UNBLOCK_2:          activeTask = unblockTask2UI;      break;
            case QuestStep.LEVEL_3_SAFE_UNBLOCK_3:          activeTask = unblockTask3UI;      break;
            // Opening the safe routes to the first unblock step not yet completed, checked in the
            // order 1, 2, 3, with showOnComplete forced to true. For example, if step 1 is done
            // and step 2 is not, the call becomes ShowTask(LEVEL_3_SAFE_UNBLOCK_2, ...). The step
            // completes only when all three are recorded.
            case QuestStep.LEVEL_3_SAFE_OPEN:
                if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_3_SAFE_UNBLOCK_1))
                {
                    ShowTask(QuestStep.LEVEL_3_SAFE_UNBLOCK_1, viewToOpen, completeCallback, true);
                    return;
                }

                if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_3_SAFE_UNBLOCK_2))
                {
                    ShowTask(QuestStep.LEVEL_3_SAFE_UNBLOCK_2, viewToOpen, completeCallback, true);
                    return;
                }

                if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_3_SAFE_UNBLOCK_3))
                {
                    ShowTask(QuestStep.LEVEL_3_SAFE_UNBLOCK_3, viewToOpen, completeCallback, true);
                    return;
                }

                TriggerTaskComplete(step);
                return;

            case QuestStep.LEVEL_4_KITCKEN_UNLOCK:  activeTask = kitchenSpinnerUI;        break;
            case QuestStep.LEVEL_4_SCHEME_TASK:     activeTask = schemeTaskUI;            break;
            case QuestStep.LEVEL_4_ELEVATOR_CODE:   activeTask = elevatorCodeTaskUI;      break;
            case QuestStep.LEVEL_4_PINCODE_TASK:    activeTask = pinCodeTaskUI;           break;

            case QuestStep.LEVEL_5_PATH_RIDDLE_TASK:            activeTask = pathRiddleTaskUI;          break;
            case QuestStep.LEVEL_5_POWER_GENERATOR_TASK:        activeTask = powerGeneratorTaskUI;      break;
            case QuestStep.LEVEL_5_BEDROOM_SAFE_TASK:           activeTask = bedroomSafeTaskUI;         break;
            case QuestStep.LEVEL_5_SWITCHBOARD_TASK:            activeTask = switchboardTaskUI;         break;
            case QuestStep.LEVEL_5_BEDROOM_CABINET_TASK:        activeTask = bedroomCabinetTaskUI;      break;
            case QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK:        activeTask = encryptionDotsTaskUI;      break;
            case QuestStep.LEVEL_5_ENCRYPTION_RUBICS_TASK:      activeTask = encryptionRubicsTaskUI;    break;
            case QuestStep.LEVEL_5_COMPUTER_MAP_TASK:	        activeTask = computerMapTaskUI;      break;
            case QuestStep.LEVEL_5_LAB_MIRROR_TASK:	            activeTask = labMirrorTaskUI;      break;
            case QuestStep.LEVEL_5_LAB_CABINET_TASK:	        activeTask = labCabinetTaskUI;      break;
            case QuestStep.LEVEL_5_BLADES_BOX_TASK:	            activeTask = bladesBoxTaskUI;      break;
            case QuestStep.LEVEL_5_ENCRYPTION_PASSWORD_TASK:	activeTask = encryptionPasswordTaskUI;      break;
            // Plays the full-screen movie, then finishes the level through the LEVEL_COMPLETE case
            // with the same arguments.
            case QuestStep.LEVEL_5_COMPLETED:                   string videoPath = "Level5Final.mp4"; Handheld.PlayFullScreenMovie(videoPath); ShowTask(QuestStep.LEVEL_COMPLETE, viewToOpen, completeCallback, showOnComplete);  return;

            case QuestStep.LEVEL_6_LOCK_PICK_TASK:              activeTask = lockPickTaskUI;                break;
            case QuestStep.LEVEL_6_SAFE_LOCK_TASK:              activeTask = safeLockTaskUI;                break;
            case QuestStep.LEVEL_6_WALL_LOCK_TASK:              activeTask = wallLockTaskUI;                break;
            case QuestStep.LEVEL_6_CAPSULE_TASK:              activeTask = capsuleTaskUI;                   break;
            case QuestStep.LEVEL_6_SECRET_CASKET_TASK:              activeTask = secretCasketTaskUI;          break;
            case QuestStep.LEVEL_6_COMMODE_LOCK_TASK:              activeTask = commodeLockTaskUI;            break;
            case QuestStep.LEVEL_6_PHONE_TASK:              activeTask = phoneTaskUI;                         break;
            
            // Levels 6 and 7 finish through LEVEL_COMPLETE without a movie.
            case QuestStep.LEVEL_6_COMPLETED:                   ShowTask(QuestStep.LEVEL_COMPLETE, viewToOpen, completeCallback, showOnComplete);  return;

            case QuestStep.LEVEL_7_LOCK_1973_TASK:              activeTask = lock1973TaskUI;                          break;
            case QuestStep.LEVEL_7_LOCK_GB24_TASK:             activeTask = lockGb24TaskUI;                         break;
            case QuestStep.LEVEL_7_OFFICE_ALARM_TASK:           activeTask = officeAlarmTaskUI;                      break;
            case QuestStep.LEVEL_7_TRIANGLES_LOCK_TASK:         activeTask = trianglesLockTaskUI;                    break;
            case QuestStep.LEVEL_7_SYMBOLS_TASK:                activeTask = symbolsTaskUI;                          break;
            case QuestStep.LEVEL_7_ARCHIVE_LIGHTBOARD_TASK:     activeTask = archiveLightboardTaskUI;                break;
            case QuestStep.LEVEL_7_TOOLBOX_KEY_TASK:            activeTask = toolboxKeyTaskUI;                       break;
            case QuestStep.LEVEL_7_LASERS_TASK:                 activeTask = lasersTaskUI;                           break;
            case QuestStep.LEVEL_7_CLOCK_TASK:                 activeTask = clockTaskUI;                             break;
            
            case QuestStep.LEVEL_7_COMPLETED:                   ShowTask(QuestStep.LEVEL_COMPLETE, viewToOpen, completeCallback, showOnComplete);  return;

            case QuestStep.LEVEL_8_DESK_CARDS_LOCK_TASK: activeTask = deskCardsLockTaskUI; break;
            case QuestStep.LEVEL_8_ARROWS_TASK:          activeTask = arrowsTaskUI;        break;
            case QuestStep.LEVEL_8_CHAINS_LOCK_TASK:     activeTask = chainsLockTaskUI;    break;
            case QuestStep.LEVEL_8_FIREPLACE_BLOCKS_TASK:activeTask = fireplaceBlocksTaskUI;break;
            case QuestStep.LEVEL_8_LABYRINTH_TASK:       activeTask = labyrinthTaskUI;       break;
            case QuestStep.LEVEL_8_TOOLBOX_LOCK_TASK:    activeTask = toolboxLockTaskUI;   break;
            case QuestStep.LEVEL_8_EMBLEM_LOCK_TASK:     activeTask = emblemLockTaskUI;    break;
            case QuestStep.LEVEL_8_LATIN_LOCK_TASK:      activeTask = latinLockTaskUI;     break;
            case QuestStep.LEVEL_8_SHAPES_TASK:          activeTask = shapesTaskUI;        break;


            // Any step without a task window is recorded as complete at once. This also runs the
            // view refresh and the stored callback.
            default:				                TriggerTaskComplete(step);      return;
		}
		
		// TaskClosed is hooked up before the window opens, so closing it, finished or not, always
		// reaches that method.
		activeTask.closePanelCallback = TaskClosed;
		// Passing false keeps the task's local position, rotation and scale instead of its world
		// placement when it moves under this panel.
		activeTask.transform.SetParent(transform, false);
		activeTask.ShowTaskWindow(step);
	}

    /// <summary>
    /// Acts only on the first completion of a step. If the step is already recorded, nothing runs,
    /// including the callback, and the stored view and callback stay set. The step is recorded
    /// before the view checks, so CheckPlacedItems and CheckItemActivity see the new state.
    /// </summary>
    void TriggerTaskComplete(QuestStep step)
    {
        if (!ClientDataVo.userData.isQuestStepCompleted(step))
        {
            ClientDataVo.userData.QuestCompleted(step);
            if (viewToOpen != null)
            {
                viewToOpen.CheckPlacedItems();
                viewToOpen.CheckItemActivity();
                if (autoShow) viewToOpen.Show();
            }

            if (completeCallback != null)
                completeCallback();

            // Cleared after use so a later completion cannot fire this callback or reopen this
            // view again.
            viewToOpen = null;
            completeCallback = null;

            // The hint refresh comes last so it reflects the step just recorded.
            HintUI.UpdateHint();
        }
    }

	/// <summary>
	/// Does not record the step itself; it relies on activeTask.isCompleted. Unlike
	/// TriggerTaskComplete, it refreshes only the view's item activity and not its placed items.
	/// </summary>
	private void TaskClosed()
	{
		if(activeTask.isCompleted)
		{
			HintUI.UpdateHint();
			if(viewToOpen != null)
			{
                viewToOpen.CheckItemActivity();
				if (autoShow) viewToOpen.Show();
			}

			if(completeCallback != null)
				completeCallback();

			viewToOpen = null;
			completeCallback = null;
		}

		// Cleared whether or not the task was completed, so the next ShowTask starts with no
		// active window.
		activeTask = null;
	}

    private void LevelCompleted()
    {
        // The statistic label is built from the current level; for example, currentLevel 4 gives
        // "Level_4".
        MobileHandler.SendStatisticEvent("Level", "Completed", "Level_" + ClientDataVo.userData.currentLevel);
		gameCompleteCallback();
    }

    /// <summary>
    /// Succeeds only when the inventory holds the item and that item is the selected one. The
    /// second overload also consumes it through ItemUsed. The autoShow parameter is local and
    /// separate from the field set by ShowTask. On success with autoShow false, the view's item
    /// activity is refreshed instead of the view being opened.
    /// </summary>
    public bool CheckItemToOpen(QuestItemType itemType, int messageType, InteractiveView viewToOpen, bool autoShow)
    {
		if(ClientDataVo.userData.HasItem(itemType) && CheckItemToOpen(itemType, true))
		{
			if(viewToOpen != null)
			{
				if(autoShow)
					viewToOpen.Show();
				else
					viewToOpen.CheckItemActivity();
			}
					
			return true;
		}

        // On failure, NONE shows the tutorial tip for 5 seconds. Any other type shows the numbered
        // message, which also deselects items.
        if (itemType == QuestItemType.NONE)
            InteractiveMessageUI.ShowMessage(Locale.tutorial_step_tip_text_2, 5f);
        else
            ShowMessage(messageType);
			
        return false;
    }
	
	/// <summary>
	/// Returns false when nothing is selected. A matching selection is consumed, and a wrong one is
	/// deselected when unselectWrong is true.
	/// </summary>
	public bool CheckItemToOpen(QuestItemType itemType, bool unselectWrong = true)
	{
		InventaryItemUI item = InventaryPanelUI.GetSelectedItem();
		if(item != null)
		{
			if(item.type == itemType)
			{
                ItemUsed(itemType);
				return true;
			}
			else
			if(unselectWrong)
			{
				item.isSelected = false;
			}
		}
		
		return false;
	}

    public void ItemUsed(QuestItemType itemType)
    {
        Utils.DebugLog("ItemUsed: " + itemType.ToString());
        
        // Using any one of the five door keys consumes all five, each in user data and in the
        // inventory panel. This branch sends no statistic event.
        if (itemType == QuestItemType.LEVEL_2_DOOR_KEY_1 ||
            itemType == QuestItemType.LEVEL_2_DOOR_KEY_2 ||
            itemType == QuestItemType.LEVEL_2_DOOR_KEY_3 ||
            itemType == QuestItemType.LEVEL_2_DOOR_KEY_4 ||
            itemType == QuestItemType.LEVEL_2_DOOR_KEY_5)
        {
            ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_DOOR_KEY_1 );
            InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_DOOR_KEY_1);
            ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_DOOR_KEY_2 );
            InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_DOOR_KEY_2);
            ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_DOOR_KEY_3 );
            InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_DOOR_KEY_3);
            ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_DOOR_KEY_4 );
            InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_DOOR_KEY_4);
            ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_DOOR_KEY_5 );
            InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_DOOR_KEY_5);
        }
        else
        {
            MobileHandler.SendStatisticEvent("Item", "Use", itemType.ToString());
            ClientDataVo.userData.UseItem(itemType);
            InventaryPanelUI.RemoveItem(itemType);
        }
        
        // && binds tighter than ||, so the sound plays when the item used now completes the
        // cupboard key and oil pair. For example, using oil after the key was used earlier plays
        // it. Whichever of the two is used second triggers the sound.
        if(itemType == QuestItemType.LEVEL_2_CUPBOARD_KEY && ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_OIL) ||
           itemType == QuestItemType.LEVEL_2_OIL && ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_CUPBOARD_KEY))
           AudioManager.PlaySound("metal_lock_open");

        // Refreshed after the inventory change so the hint reflects the consumed item.
        HintUI.UpdateHint();
    }

    void ShowMessage(int messageType)
    {
		// A negative messageType skips the text but still deselects items. For example, 12 reads
		// the locale property "interactive_message_12" and shows it for 3 seconds.
		if(messageType >= 0)
        	InteractiveMessageUI.ShowMessage(Locale.GetProperty("interactive_message_" + messageType.ToString()), 3f);

		InventaryPanelUI.UnselectItems();
    }

    /// <summary>
    /// Completes the pool-ball step only when the order is not yet completed and all four cached
    /// ball params equal the exact strings compared here. GetCachedParam defaults to an empty
    /// string, so a ball that was never set never matches.
    /// </summary>
    public void UpdateOrderStatus(QuestOrderItem orderItem)
    {
        if(!orderItem.isCompleted && 
            orderItem.resultStep == QuestStep.LEVEL_3_POOL_BALL_COMBINATION && 
            ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_3_POOL_BALL_1,string.Empty) == "45" &&
            ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_3_POOL_BALL_2,string.Empty) == "46" &&
            ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_3_POOL_BALL_3,string.Empty) == "47" &&
            ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_3_POOL_BALL_4,string.Empty) == "48")
        {
			// Completion goes through TriggerTaskComplete, so it uses the view and callback left
			// from the last ShowTask, and a step already recorded does nothing there.
			TriggerTaskComplete(orderItem.resultStep);

			InteractiveMessageUI.ShowMessage(Locale.interactive_message_89, 3.0f);

			// Runs after the step is recorded and the message is shown, so it sees the step as
			// complete.
			orderItem.UpdateInitState();
        }
    }
}
