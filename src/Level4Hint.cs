/*
 * Picks the first unfinished piece of level 4 by walking its quest stages in a fixed order and
 * returning true as soon as an inherited progress check reports incomplete work. Each stage is
 * guarded by the player's recorded quest step from ClientDataVo.userData. While that step is
 * unrecorded, only that stage's checks run and the method returns from inside the block, so later
 * stages are never reached. A block returns false when every check in it passes, and the method
 * returns false once all stages are recorded.
 */
using UnityEngine;

public class Level4Hint : CommonHint 
{	
	public Level4Hint() 
	{		
	}
	
	public override bool GenerateHint()
	{
		// Cleared on every call before any check runs, so nothing from an earlier call survives
		// into this one.
		_hintData = null;
		QuestItemType[] questItems = null;
		
		// Example: with the siphon step unrecorded, the hammer's actions done, and the pager and
		// wire pickup reported incomplete, the method returns true at the second check and never
		// looks at the kitchen stage.
		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_SINK_SIPHON_REMOVED))
		{
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_EMERGENCY_HAMMER };
			if(!isAllItemsActonsCompleted(questItems)) return true;
			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_PAGER, QuestItemType.LEVEL_4_WIRE };
			if(!isPickupItemsCompleted(questItems)) return true;	

			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_BLACK_TAPE, QuestItemType.LEVEL_4_GLASS_PIECE };
			if(!isItemCombineCompleted(QuestItemType.LEVEL_4_TAPPED_GLASS, questItems)) return true;
			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_BICYCLE_SPOKE, QuestItemType.LEVEL_4_KEYCHAIN};
			if(!isAllItemsActonsCompleted(questItems)) return true;

			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_BICYCLE_PUMP, QuestItemType.LEVEL_4_PIPE_CAP };
			if(!isItemCombineCompleted(QuestItemType.LEVEL_4_PIPE_CAP_PUMP, questItems)) return true;		

			// Even when this passes and false is returned, the kitchen stage below is skipped
			// until the siphon step is recorded in userData.
			if(!isStepActionCompleted(QuestStep.LEVEL_4_SINK_SIPHON_REMOVED)) return true;
			else return false;
		}		

		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_KITCKEN_UNLOCK))
		{			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_PLASTIC_KEY};
			if(!isAllItemsActonsCompleted(questItems)) return true;			
			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_WRENCH_CAP, QuestItemType.LEVEL_4_WRENCH };
			if(!isItemCombineCompleted(QuestItemType.LEVEL_4_WRENCH_WITH_CAP, questItems)) return true;
			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_KITCHEN_CIRCLE };
			if(!isAllItemsActonsCompleted(questItems)) return true;	

			if(!isStepActionCompleted(QuestStep.LEVEL_4_KITCKEN_UNLOCK)) return true;
			else return false;
		}		
		
		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_SCHEME_TASK))
		{			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_SCHEME_ITEM_1, QuestItemType.LEVEL_4_SCHEME_ITEM_2, QuestItemType.LEVEL_4_SCHEME_ITEM_3, QuestItemType.LEVEL_4_SCHEME_ITEM_4 };
			if(!isPickupItemsCompleted(questItems)) return true;				

			// Reuses the four scheme items from the pickup check, so for the same set pickup is
			// asked before actions.
			if(!isAllItemsActonsCompleted(questItems)) return true;

			if(!isStepActionCompleted(QuestStep.LEVEL_4_SCHEME_TASK)) return true;
			else return false;
		}	
		
		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_VENTIL_ROTATED))
		{
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_KITCHEN_EXIT_KEY, QuestItemType.LEVEL_4_TRIANGULAR_KEY };
			if(!isAllItemsActonsCompleted(questItems)) return true;	

			if(!isStepActionCompleted(QuestStep.LEVEL_4_VENTIL_ROTATED)) return true;
			else return false;
		}	
		
		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_WAREHOUSE_LIGHT_ON))
		{
			if(!isStepActionCompleted(QuestStep.LEVEL_4_WAREHOUSE_LIGHT_ON)) return true;
			else return false;
		}	

		// These checks sit outside any stage guard, so they run on every call that gets past the
		// warehouse light stage, including after the elevator and pincode steps are recorded.
		questItems = new QuestItemType[] { QuestItemType.LEVEL_4_WAREHOUSE_KEY };
		if(!isAllItemsActonsCompleted(questItems)) return true;	

		questItems = new QuestItemType[] { QuestItemType.LEVEL_4_GAS_CABINET_KEY, QuestItemType.LEVEL_4_GAS_TANK, QuestItemType.LEVEL_4_PRUNER };
		if(!isPickupItemsCompleted(questItems)) return true;	

		questItems = new QuestItemType[] { QuestItemType.LEVEL_4_GAS_CABINET_KEY, QuestItemType.LEVEL_4_GAS_TANK, QuestItemType.LEVEL_4_PRUNER, QuestItemType.LEVEL_4_SMALL_PIPE };
		if(!isAllItemsActonsCompleted(questItems)) return true;	
		
		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_ELEVATOR_CODE))
		{
			if(!isStepActionCompleted(QuestStep.LEVEL_4_ELEVATOR_CODE)) return true;
			else return false;
		}
		
		if(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_4_PINCODE_TASK))
		{			
			questItems = new QuestItemType[] { QuestItemType.LEVEL_4_ELEVATOR_BUTTONS, QuestItemType.LEVEL_4_BRICK, QuestItemType.LEVEL_4_CHISEL, QuestItemType.LEVEL_4_PAN, QuestItemType.LEVEL_4_FREEZE_WALLET, QuestItemType.LEVEL_4_EXIT_CARD };
			if(!isAllItemsActonsCompleted(questItems)) return true;	

			if(!isStepActionCompleted(QuestStep.LEVEL_4_PINCODE_TASK)) return true;
			else return false;
		}	

		return false;
	}
}
