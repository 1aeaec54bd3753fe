using UnityEngine;

/// <summary>
/// Builds the level 3 hint by walking quest steps in story order. Only the first step not yet
/// completed is checked.
/// </summary>
public class Level3Hint : CommonHint
{
	public Level3Hint()
	{
	}
	
	/// <summary>
	/// Returns true as soon as a check for the current step fails, and false only when every check
	/// of that step passes.
	/// </summary>
	public override bool GenerateHint()
	{
		//resetting hint data 
		base._hintData = null;

		// declaring item array
		QuestItemType[] questItems = null;

		// The order of these branches is the story order. Each one runs only after all earlier
		// steps are completed, so reordering them changes which step gets hinted.
		if( !ClientDataVo.userData.isQuestStepCompleted( QuestStep.LEVEL_3_PADLOCK ) )
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_PIPE,
				QuestItemType.LEVEL_3_ELEVATOR_SMALL_KEY,
				QuestItemType.LEVEL_3_PACIENTS_PAPER
			};
			
			// Items are checked before the step action, so missing items are hinted before the
			// step itself.
			if( !isAllItemsActonsCompleted( questItems ) )	return true;
			
			//manage quest
			if ( !isStepActionCompleted( QuestStep.LEVEL_3_PADLOCK ) ) return true;
			
		}
		else if( !ClientDataVo.userData.isQuestStepCompleted( QuestStep.LEVEL_3_BAR_BUTTON_PRESSED ) )
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_DOOR_KEY
			};

			if (!isAllItemsActonsCompleted(questItems)) return true;

			//manage quest
			if (!isStepActionCompleted( QuestStep.LEVEL_3_BAR_BUTTON_PRESSED )) return true;
		}
		else if( !ClientDataVo.userData.isQuestStepCompleted( QuestStep.LEVEL_3_SAFE_OPEN ) )
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_SUITCASE_KEY,
				QuestItemType.LEVEL_3_HAMMER
			};
			
			// LEVEL_3_HAT_REMOVE has no branch of its own. It is checked here, before the safe,
			// inside the safe branch.
			if (!isAllItemsActonsCompleted(questItems)) return true;

			//manage quest
			if (!isStepActionCompleted( QuestStep.LEVEL_3_HAT_REMOVE ) ) return true;
			if (!isStepActionCompleted( QuestStep.LEVEL_3_SAFE_OPEN ) ) return true;
		}
		else if( !ClientDataVo.userData.isQuestStepCompleted( QuestStep.LEVEL_3_BAR_SAFE ) )
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_VEGETABLE_KNIFE,
				QuestItemType.LEVEL_3_SAFE_CODE_PAPER
			};
			
			if( !isAllItemsActonsCompleted(questItems) ) return true;
			
			//manage quest
			if( !isStepActionCompleted( QuestStep.LEVEL_3_BAR_SAFE ) ) return true;
		}
		else if( !ClientDataVo.userData.isQuestStepCompleted( QuestStep.LEVEL_3_POOL_BALL_COMBINATION ) )
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_POOL_BALL_1,
				QuestItemType.LEVEL_3_POOL_BALL_2,
				QuestItemType.LEVEL_3_POOL_BALL_3,
				QuestItemType.LEVEL_3_POOL_BALL_4,
			};

			// The balls only need to be picked up here. Placing them in the right spots is checked
			// per ball by ValidateBallsUsage once the combination step is still open.
			if( !isPickupItemsCompleted(questItems) )	return true;

			//manage quest
			if (!isStepActionCompleted( QuestStep.LEVEL_3_POOL_BALL_COMBINATION )) return ValidateBallsUsage();
		}
		else if( !ClientDataVo.userData.isQuestStepCompleted( QuestStep.LEVEL_3_OPEN_CASH_REGISTER ) )
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_MACHINE_CARD,
				QuestItemType.LEVEL_3_BOTTLE
			};
			
			if( !isAllItemsActonsCompleted( questItems ) )	return true;

			//manage quest
			if( !isStepActionCompleted(QuestStep.LEVEL_3_OPEN_CASH_REGISTER) )	return true;
		}
		else 
		{
			//validating pickers
			questItems = new QuestItemType[]
			{
				QuestItemType.LEVEL_3_EXIT_CARD
			};

			// Covers everything after the cash register. Only the exit card is checked, and there
			// is no further step.
			if( !isAllItemsActonsCompleted( questItems ) ) return true;
		}
		
		return false;
	}

	/// <summary>
	/// Checks the balls in order 1 to 4 and hints the first whose cached value differs from its
	/// expected number. A ball never cached reads "-1", which never matches, so it gets hinted.
	/// Each cached value must be an integer string, because int.Parse throws otherwise.
	/// </summary>
	private bool ValidateBallsUsage()
	{
		string val = ClientDataVo.userData.GetCachedParam( CachedParam.LEVEL_3_POOL_BALL_1, "-1" );

		if( int.Parse(val) != 45 )
		{
			this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_USE, QuestItemType.LEVEL_3_POOL_BALL_1);

			return true;
		}

		val = ClientDataVo.userData.GetCachedParam( CachedParam.LEVEL_3_POOL_BALL_2, "-1" );
		
		if( int.Parse(val) != 46 )
		{
			this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_USE, QuestItemType.LEVEL_3_POOL_BALL_2);
			
			return true;
		}

		val = ClientDataVo.userData.GetCachedParam( CachedParam.LEVEL_3_POOL_BALL_3, "-1" );
		
		if( int.Parse(val) != 47 )
		{
			this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_USE, QuestItemType.LEVEL_3_POOL_BALL_3);
			
			return true;
		}

		val = ClientDataVo.userData.GetCachedParam( CachedParam.LEVEL_3_POOL_BALL_4, "-1" );
		
		if( int.Parse(val) != 48 )
		{
			this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_USE, QuestItemType.LEVEL_3_POOL_BALL_4);
			
			return true;
		}

		return false;
	}
}
