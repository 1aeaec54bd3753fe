/// <summary>
/// Builds hints for level 2 the same way across seven steps, from the book shelf task to opening
/// the elevator panel. Only the earliest uncompleted step is examined. The method returns true as
/// soon as a check fails and a hint is stored, and false only when all seven steps are completed.
/// The drill has its own check because the parts it needs depend on which partial drill is held.
/// </summary>
public class Level2Hint : CommonHint
{
	public Level2Hint()
	{
	}
	
	public override bool GenerateHint()
	{
		//resetting hint data 
		this._hintData = null;
		
		// declaring item array
		QuestItemType[] questItems = null;
		
		if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK))
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_2_DOOR_KEY_4
			};
			
			if (!isAllItemsActonsCompleted(questItems)) return true;
			
			//manage quest
			if (!isStepActionCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK)) return true;
		}
		else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_DIGITAL_CODE_TASK))
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_2_SURGERY_KEY_CARD,
				QuestItemType.LEVEL_2_CUPBOARD_HANDLE
			};
			
			if (!isAllItemsActonsCompleted(questItems)) return true;

			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_2_PAPER_SCRAP_3,
				QuestItemType.LEVEL_2_PAPER_SCRAP_1,
				QuestItemType.LEVEL_2_PAPER_SCRAP_2,
				QuestItemType.LEVEL_2_PAPER_SCRAP_4
			};
			
			// The paper scraps only need to be held or used, and scrap 3 is checked first.
			if (!isPickupItemsCompleted(questItems)) return true;
			
			//manage quest
			if (!isStepActionCompleted(QuestStep.LEVEL_2_DIGITAL_CODE_TASK)) return true;
		}
		else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK))
		{
			if (!isStepActionCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK)) return true;
		}
		else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_VENT_REMOVE))
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_2_CUPBOARD_KEY,
				QuestItemType.LEVEL_2_OIL,
				QuestItemType.LEVEL_2_LADDER
			};
			
			if (!isAllItemsActonsCompleted(questItems)) return true;
			
			//manage quest
			if (!isStepActionCompleted(QuestStep.LEVEL_2_VENT_REMOVE)) return true;
		}
		else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_EXPRESSION_RESULT))
		{
			if(!isStepActionCompleted(QuestStep.LEVEL_2_EXPRESSION_RESULT)) return true;
		}
		else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SURGERY_SAFE))
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_2_ELEVATOR_CARD,
				QuestItemType.LEVEL_2_SHAPES_PAPER
			};
			
			// Once the card and shapes paper are used, the poster removal step is hinted before
			// the safe step.
			if (!isAllItemsActonsCompleted(questItems)) return true;
			
			//manage quest
			if (!isStepActionCompleted(QuestStep.LEVEL_2_POSTER_REMOVE_TASK)) return true;
			if (!isStepActionCompleted(QuestStep.LEVEL_2_SURGERY_SAFE)) return true;
		}
		else if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_ELEVATOR_PANEL_OPEN))
		{
			// The drill must have been used before the panel step is hinted.
			if(!IsDrillUsed()) return true;
			
			if (!isStepActionCompleted(QuestStep.LEVEL_2_ELEVATOR_PANEL_OPEN)) return true;
		}

		return false;
	}

	/// <summary>
	/// Returns true only once the complete drill has been used; otherwise it stores a hint and
	/// returns false.
	/// </summary>
	private bool IsDrillUsed()
	{
		QuestItemType[] questItems = null;
		
		if( !ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_2_DRILL_COMPLETE) )
		{
			if( ClientDataVo.userData.HasItem( QuestItemType.LEVEL_2_DRILL_COMPLETE ) )
			{
				//validating item action
				_hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_USE, QuestItemType.LEVEL_2_DRILL_COMPLETE);
				
				return false;
			}
			else
			{
				// The drill with auger needs the battery, and the drill with battery needs the
				// auger. Otherwise the empty drill and both parts are needed. For example, holding
				// the drill with auger but no battery gives a pickup hint for the battery, while
				// holding both gives the complete drill's pickup hint.
				if( ClientDataVo.userData.HasItem(QuestItemType.LEVEL_2_DRILL_AUGER) )
				{
					questItems = new QuestItemType[]{
						QuestItemType.LEVEL_2_DRILL_AUGER,
						QuestItemType.LEVEL_2_BATTERY
					};
				}
				else if( ClientDataVo.userData.HasItem( QuestItemType.LEVEL_2_DRILL_BATTERY ) )
				{
					questItems = new QuestItemType[]{
						QuestItemType.LEVEL_2_DRILL_BATTERY,
						QuestItemType.LEVEL_2_AUGER
					};
				}
				else
				{
					questItems = new QuestItemType[]{
						QuestItemType.LEVEL_2_DRILL_EMPTY,
						QuestItemType.LEVEL_2_BATTERY,
						QuestItemType.LEVEL_2_AUGER
					};
				}
				
				//validating item combine
				return isItemCombineCompleted(QuestItemType.LEVEL_2_DRILL_COMPLETE, questItems);
			}
		}
		
		return true;
	}
}
