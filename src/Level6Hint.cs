/*
 * Finds the earliest unfinished step of level 6 by evaluating forty private checks in a fixed
 * order through a short-circuiting || chain and returning true at the first one that reports
 * incomplete work. Each check either builds an array of quest items and negates an inherited
 * pickup or actions query, or negates an inherited query for one quest step. Checks after the
 * first true are never called, so a check's place in the chain decides which pending piece is
 * reported. False means all forty passed.
 */
using UnityEngine;

public class Level6Hint : CommonHint 
{	
	public Level6Hint() 
	{		
	}
	
	public override bool GenerateHint()
	{
		// Cleared on each call before the chain runs.
		_hintData = null;
		// Example: with the inventory keys' actions complete and the apartment keys not yet picked
		// up, checkHint01 returns false and checkHint02 returns true, so the method returns true
		// without calling checkHint03 onward.
		return  checkHint01() ||
			checkHint02() ||
			checkHint03() ||
			checkHint04() ||
			checkHint05() ||
			checkHint06() ||
			checkHint07() ||
			checkHint08() ||
			checkHint09() ||
			checkHint10() ||
			checkHint11() ||
			checkHint12() ||
			checkHint13() ||
			checkHint14() ||
			checkHint15() ||
			checkHint16() ||
			checkHint17() ||
			checkHint18() ||
			checkHint19() ||
			checkHint20() ||
			checkHint21() ||
			checkHint22() ||
			checkHint23() ||
			checkHint24() ||
			checkHint25() ||
			checkHint26() ||
			checkHint27() ||
			checkHint28() ||
			checkHint29() ||
			checkHint30() ||
			checkHint31() ||
			checkHint32() ||
			checkHint33() ||
			checkHint34() ||
			checkHint35() ||
			checkHint36() ||
			checkHint37() ||
			checkHint38() ||
			checkHint39() ||
			checkHint40();
	}

	private bool checkHint01()
	{
		// The chain opens with an actions check rather than a pickup, and no pickup of the
		// inventory keys is asked anywhere in it.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_INVENTORY_KEYS };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint02()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_APPARTMENT_ENTER_KEYS };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint03()
	{
		// The crowbar is picked up early, but its actions are asked only in checkHint15, after the
		// socket key, suitcase key, cable and SIM checks.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CROWBAR };
		return !isPickupItemsCompleted(questItems);
	}

	/// <summary>
	/// Persistence, lockpick, socket key, suitcase key and apartment keys are checked only for
	/// pickup in this chain.
	/// </summary>
	private bool checkHint04()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_PERSISTENCE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint05()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_LOCKPICK };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint06()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_6_LOCK_PICK_TASK);
	}


	private bool checkHint07()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_BOOTLACE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint08()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_FISHING_HOOK };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint09()
	{
		// Bootlace and hook are picked up separately in checkHint07 and 08 before their actions
		// are asked together here.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_BOOTLACE, QuestItemType.LEVEL_6_FISHING_HOOK };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint10()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SOCKET_KEY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint11()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SUITCASE_KEY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint12()
	{
		// Unplug is asked before plug, so the plug step is reported only once the unplug step
		// passes.
		return !isStepActionCompleted(QuestStep.LEVEL_6_CABLE_UNPLUG);
	}

	private bool checkHint13()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_6_CABLE_PLUG);
	}

	private bool checkHint14()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SIM_CARD };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint15()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CROWBAR };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint16()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SIM_CARD };
		return !isAllItemsActonsCompleted(questItems);
	}

	/// <summary>
	/// Checks 17 to 24 alternate pickup and then actions for each of four safelock pieces (inner 6,
	/// outer 5, outer 10, inner 1) before the phone steps.
	/// </summary>
	private bool checkHint17()
	{
		// The security paper appears only in this pickup check, paired with the inner 6 piece.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SECURITY_PAPER, QuestItemType.LEVEL_6_SAFELOCK_INNER_6 };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint18()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_INNER_6 };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint19()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_OUTER_5 };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint20()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_OUTER_5 };
		return !isAllItemsActonsCompleted(questItems);
	}	

	private bool checkHint21()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_OUTER_10 };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint22()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_OUTER_10 };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint23()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_INNER_1 };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint24()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_INNER_1 };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint25()
	{
		// Call is asked before task; both sit after the safelock pieces and before the eyes item
		// checks.
		return !isStepActionCompleted(QuestStep.LEVEL_6_PHONE_CALL);
	}

	private bool checkHint26()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_6_PHONE_TASK);
	}
		

	private bool checkHint27()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CTHULHU_EYES };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint28()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CTHULHU_EYES };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint29()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CROSSHEAD_SCREWDRIVER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint30()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_FLATHEAD_PART };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint31()
	{
		// Screwdriver and flathead part are picked up one by one in checkHint29 and 30, then asked
		// for actions together here.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CROSSHEAD_SCREWDRIVER, QuestItemType.LEVEL_6_FLATHEAD_PART };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint32()
	{
		// The lever appears only as a pickup check; the lever switch step follows in checkHint36.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_LEVER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint33()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_JOINT };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint34()
	{
		// The wall lock step sits between the joint's pickup in checkHint33 and its actions in
		// checkHint35, so a pending wall lock is reported ahead of the joint's actions.
		return !isStepActionCompleted(QuestStep.LEVEL_6_WALL_LOCK_TASK);
	}

	private bool checkHint35()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_JOINT };
		return !isAllItemsActonsCompleted(questItems);
	}


	private bool checkHint36()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_6_LEVER_SWITCH_ON);
	}

	private bool checkHint37()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_GLOBE_KEY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint38()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CAPSULE_CAP };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint39()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_6_CAPSULE_CAP };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint40()
	{
		// Last in the chain: once the capsule step passes, GenerateHint returns false.
		return !isStepActionCompleted(QuestStep.LEVEL_6_CAPSULE_TASK);
	}
}
