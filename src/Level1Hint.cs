/// <summary>
/// Builds hints for level 1 from four quest steps: toolbox, wire connect, safe and final task.
/// GenerateHint examines only the first step not yet completed, running its item checks in order
/// before the step check. The first failing check leaves its hint in _hintData and the method
/// returns true. The step check always fails inside its own branch, so the method returns false
/// only once all four steps are completed.
/// </summary>
public class Level1Hint : CommonHint
{
    public Level1Hint()
    {
    }

    /// <summary>
    /// The previous hint is reset first, because the base checks write _hintData only on failure.
    /// </summary>
    public override bool GenerateHint()
    {
        //resetting hint data 
        this._hintData = null;

        // declaring item array
        QuestItemType[] questItems = null;

        if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_1_STEP_TOOLBOX))
        {
            //validating pickers
            questItems = new QuestItemType[]
            {
                QuestItemType.LEVEL_1_HAIR_PIN,
                QuestItemType.LEVEL_1_PAPER_KNIFE,
                QuestItemType.LEVEL_1_DOOR_HANDLE,
                QuestItemType.LEVEL_1_PLUNGER,
                QuestItemType.LEVEL_1_DOOR_KEY,
                QuestItemType.LEVEL_1_MIRROR_FRAGMENT_1,
                QuestItemType.LEVEL_1_MIRROR_FRAGMENT_2,
                QuestItemType.LEVEL_1_MIRROR_FRAGMENT_3,
                QuestItemType.LEVEL_1_MIRROR_FRAGMENT_4
            };

            // All nine items must be used before the toolbox step is hinted, and the hair pin is
            // hinted first.
            if (!isAllItemsActonsCompleted(questItems)) return true;

            //manage quest
            if (!isStepActionCompleted(QuestStep.LEVEL_1_STEP_TOOLBOX)) return true;
        }
        else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_1_STEP_WIRE_CONNECT))
        {
            //validating pickers
            questItems = new QuestItemType[]
            {
                QuestItemType.LEVEL_1_SCREWDRIVER,
                QuestItemType.LEVEL_1_WIRE
            };

            if (!isAllItemsActonsCompleted(questItems)) return true;

            //manage quest
            if (!isStepActionCompleted(QuestStep.LEVEL_1_STEP_WIRE_CONNECT)) return true;
        }
        else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_1_STEP_SAFE))
        {
            //validating pickers
            questItems = new QuestItemType[]
            {
                QuestItemType.LEVEL_1_LOCKER_KEY,
                QuestItemType.LEVEL_1_WIRE
            };

            // The safe step goes through stages in order: use the locker key and wire, make the
            // axe, make the lit flashlight, use it, then the step itself.
            if (!isAllItemsActonsCompleted(questItems)) return true;

            questItems = new QuestItemType[]
            {
                QuestItemType.LEVEL_1_AXE_HANDLE,
                QuestItemType.LEVEL_1_AXE_BLADE
            };

            // Holding the axe handle without the blade, for example, gives a pickup hint for the
            // blade.
            if (!isItemCombineCompleted(QuestItemType.LEVEL_1_AXE, questItems)) return true;

            questItems = new QuestItemType[]
            {
                QuestItemType.LEVEL_1_BATTERY,
                QuestItemType.LEVEL_1_FLASHLIGHT_OFF
            };

            if (!isItemCombineCompleted(QuestItemType.LEVEL_1_FLASHLIGHT_ON, questItems)) return true;

            questItems = new QuestItemType[]
            {
                QuestItemType.LEVEL_1_FLASHLIGHT_ON,
            };

            if (!isAllItemsActonsCompleted(questItems)) return true;

    		//manage quest
            if (!isStepActionCompleted(QuestStep.LEVEL_1_STEP_SAFE)) return true;
        }
        else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_1_STEP_FINAL_TASK))
        {
    		if(!isStepActionCompleted(QuestStep.LEVEL_1_STEP_FINAL_TASK)) return true;
    	}

        return false;
    }
}
