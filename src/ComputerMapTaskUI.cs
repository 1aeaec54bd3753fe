/*
 * Drives a map panel with four door lock toggles, each tied by index to a quest step in
 * LOCK_QUEST_STEPS. On opening it hides the access-denied and high-temperature overlays whose
 * conditions are met in user data. It then shows door triggers only for doors still denied and
 * syncs the toggles from the completed steps. While any door is open, every closed door is covered
 * by a block. Toggling a lock records or removes its step and refreshes the blocks. Clicking an
 * overlay or a block shows a message box, and clicking the box dismisses it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ComputerMapTaskUI : CommonTaskUI
{
    /// <summary>
    /// Door indexes are 0 bedroom, 1 tech room, 2 lab and 3 map exit, matching both
    /// LOCK_QUEST_STEPS and isAccessDenied.
    /// </summary>
    private const int ROOMS_COUNT = 4;

    /// <summary>
    /// One block image per door. Every element must be set, because OnInit attaches a click
    /// listener to each one.
    /// </summary>
    public Image[] doorBlocks = new Image[ROOMS_COUNT];

    protected IndexToggleUI[] locks;

    protected ImageUI highTempAlert;
    protected ImageUI bedRoomAccessDenied;
    protected ImageUI techRoomAccessDenied;
    protected ImageUI labAccessDenied;
    protected ImageUI mapExitAccessDenied;

    public Image message;
    public Text messageText;

    protected ImageUI[] doorTriggers;

    private QuestStep[] LOCK_QUEST_STEPS = new QuestStep[] 
    {   QuestStep.LEVEL_5_BEDROOM_DOOR_OPENED, 
        QuestStep.LEVEL_5_TECH_ROOM_DOOR_OPENED, 
        QuestStep.LEVEL_5_LAB_DOOR_OPENED, 
        QuestStep.LEVEL_5_MAP_EXIT_DOOR_OPENED
    };

    public AudioClip menuClickSound;

    /// <summary>
    /// The arrays are sized here so that ParseLocks and ParseDoorTriggers can fill slots by index
    /// during child parsing.
    /// </summary>
    public ComputerMapTaskUI()
    {
        locks = new IndexToggleUI[ROOMS_COUNT];
        doorTriggers = new ImageUI[ROOMS_COUNT];
    }

    protected override void OnInit()
    {
        base.OnInit();

        // The message box itself is clickable, so clicking it dismisses it.
        initClickListener(message, onMessageButtonClick);

        initClickListener(highTempAlert, onHighTempDoorClick);
        initClickListener(bedRoomAccessDenied, onAccessDeniedDoorClick);
        initClickListener(techRoomAccessDenied, onAccessDeniedDoorClick);
        initClickListener(labAccessDenied, onAccessDeniedDoorClick);
        initClickListener(mapExitAccessDenied, onAccessDeniedDoorClick);

        for (int i = 0; i < doorBlocks.Length; i++)
        {
            initClickListener(doorBlocks[i], onBlockedDoorClick);
        }
    }

    private void initClickListener(MonoBehaviour clickTarget, Action onObjectClick)
    {
        ClickListener listener = AddComponent<ClickListener>(clickTarget.gameObject);
        listener.clickCallback = onObjectClick;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // This method only hides overlays and never shows them again, so an overlay stays hidden
        // once its condition has been met.
        if (ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_BARRELS_PIPE))
        {
            highTempAlert.visible = false;
        }
        if (ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK))
        {
            techRoomAccessDenied.visible = false;
        }
        if (ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_ENCRYPTION_RUBICS_TASK))
        {
            bedRoomAccessDenied.visible = false;
        }
        // The password task clears both the lab and the map exit overlays.
        if (ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_ENCRYPTION_PASSWORD_TASK))
        {
            labAccessDenied.visible = false;
            mapExitAccessDenied.visible = false;
        }

        // This must run after the overlays are updated, because isAccessDenied reads their
        // visibility.
        for (int i = 0; i < doorTriggers.Length; i++)
        {
            doorTriggers[i].visible = isAccessDenied(i);
        }

        // The toggles mirror the stored steps before the blocks are computed. For example, with
        // only the tech room step completed, blocks 0, 2 and 3 are enabled and block 1 is not;
        // with no step completed, no block is enabled.
        checkDoorLocks();
        bool someDoorOpened = checkSomeDoorOpened();
        for (int i = 0; i < doorBlocks.Length; i++)
        {
            doorBlocks[i].enabled = !(ClientDataVo.userData.isQuestStepCompleted(LOCK_QUEST_STEPS[i])) && someDoorOpened;
        }

        // The message box always starts hidden on opening.
        message.gameObject.SetActive(false);
    }

    private bool checkSomeDoorOpened()
    {
        for(int i=0; i<locks.Length; i++)
        {
            if(locks[i].value)
            {
                return true;
            }
        }
        return false;
    }

    private void checkDoorLocks()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].value = ClientDataVo.userData.isQuestStepCompleted(LOCK_QUEST_STEPS[i]);
        }
    }

    /// <summary>
    /// Door 2 counts as denied while either the high-temperature alert or the lab overlay is
    /// visible; any index outside 0 to 3 is not denied.
    /// </summary>
    private bool isAccessDenied(int index)
    {
        if (index == 0)
        {
            return bedRoomAccessDenied.visible;
        }
        else if (index == 1)
        {
            return techRoomAccessDenied.visible;
        }
        else if (index == 2)
        {
            return highTempAlert.visible || labAccessDenied.visible;
        }
        else if (index == 3)
        {
            return mapExitAccessDenied.visible;
        }
        return false;
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "Locks":
                ParseChildrens(child, ParseLocks);
                return ChildrenParseResult.CONTINUE;
            case "DoorTriggers":
                ParseChildrens(child, ParseDoorTriggers);
                return ChildrenParseResult.CONTINUE;
            case "HighTempAlert":
                highTempAlert = AddComponent<ImageUI>(child);
                return ChildrenParseResult.CONTINUE;
            case "BedRoomAccessDenied":
                bedRoomAccessDenied = AddComponent<ImageUI>(child);
                return ChildrenParseResult.CONTINUE;
            case "TechRoomAccessDenied":
                techRoomAccessDenied = AddComponent<ImageUI>(child);
                return ChildrenParseResult.CONTINUE;
            case "LabAccessDenied":
                labAccessDenied = AddComponent<ImageUI>(child);
                return ChildrenParseResult.CONTINUE;
            case "MapExitAccessDenied":
                mapExitAccessDenied = AddComponent<ImageUI>(child);
                return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }
    }

    private void ParseLocks(Transform child)
    {
        var lockToggle = AddComponent<IndexToggleUI>(child);
        lockToggle.indexToggleValueChangeCallback = lockValueChangeCallback;
        // Lock toggles are zero-based here, unlike the one-based buttons in the code locks.
        locks[lockToggle.index] = lockToggle;
    }

    private void ParseDoorTriggers(Transform child)
    {
        var doorTrigger = AddComponent<ImageUI>(child);
        // The slot is the number after the first underscore in the child name, so a name ending in
        // _2 fills slot 2. A name without an underscore makes the Split index throw.
        doorTriggers[int.Parse(child.name.Split('_')[1])] = doorTrigger;
    }

    virtual protected void lockValueChangeCallback(int index)
    {
        playMenuClickSound();
        // This acts only when the toggle disagrees with the stored step: toggled on while the step
        // is not completed, or toggled off while it is completed. Any other click only plays the
        // sound.
        if (!ClientDataVo.userData.isQuestStepCompleted(LOCK_QUEST_STEPS[index]) == locks[index].value)
        {
            if(locks[index].value)
            {
                ClientDataVo.userData.QuestCompleted(LOCK_QUEST_STEPS[index]);
                // Opening door index blocks every other door.
                updateDoorBlocks(index);
            }
            else
            {
                ClientDataVo.userData.QuestRemoved(LOCK_QUEST_STEPS[index]);
                // Closing a door clears every block, because the default index -1 disables each
                // one.
                updateDoorBlocks();
            }

            // Lets the active interactive view re-check its placed items after the step change.
            InteractiveView.activeView.CheckPlacedItems();
        }
    }

    /// <summary>
    /// With index 1, blocks 0, 2 and 3 are enabled; with -1, none are.
    /// </summary>
    private void updateDoorBlocks(int index = -1)
    {
        for (int i = 0; i < doorBlocks.Length; i++)
        {
            doorBlocks[i].enabled = index != -1 && i != index;
        }
    }

    /// <summary>
    /// Each door handler plays the click sound and shows the message box with its own text.
    /// </summary>
    public void onHighTempDoorClick()
    {
        playMenuClickSound();
        messageText.text = "HIGH TEMPERATURE";
        message.gameObject.SetActive(true);
    }

    public void onAccessDeniedDoorClick()
    {
        playMenuClickSound();
        messageText.text = "ACCESS DENIED";
        message.gameObject.SetActive(true);
    }

    public void onBlockedDoorClick()
    {
        playMenuClickSound();
        messageText.text = "MORE THAN 1 DOOR OPENED";
        message.gameObject.SetActive(true);
    }

    public void onMessageButtonClick()
    {
        playMenuClickSound();
        messageText.text = string.Empty;
        message.gameObject.SetActive(false);
    }

    private void playMenuClickSound()
    {
        if (menuClickSound != null)
        {
            AudioManager.PlaySound(menuClickSound);
        }
    }
}
