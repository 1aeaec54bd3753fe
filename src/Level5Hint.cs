/*
 * Finds the earliest unfinished step of level 5 by evaluating sixty-five private checks in a fixed
 * priority order and returning true at the first one that reports incomplete work. Each check
 * either builds a small array of quest items or names one quest step, and negates an inherited
 * progress query, so true means that piece is still pending. The || chain short-circuits, so
 * checks after the first true are never called. A check's position in the chain, not its item,
 * decides which pending piece wins, and the method returns false when every check passes.
 */
using UnityEngine;

public class Level5Hint : CommonHint 
{	
	public Level5Hint() 
	{		
	}
	
	public override bool GenerateHint()
	{
		// Cleared before the chain runs so a value from an earlier call is not left behind.
		_hintData = null;

		// Order is priority. Example: once the hacksaw is picked up, checkHint01 returns false; if
		// its actions are incomplete, checkHint02 returns true, so GenerateHint returns true and
		// checks 03 through 65 are skipped. A new check must be inserted at the point in this
		// chain where its step should take precedence.
		return checkHint01() ||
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
			checkHint40() ||
			 checkHint41() ||
			 checkHint42() ||
			 checkHint43() ||
			 checkHint44() ||
			 checkHint45() ||
			 checkHint46() ||
			 checkHint47() ||
			 checkHint48() ||
			 checkHint49() ||
			 checkHint50() ||
			 checkHint51() ||
			 checkHint52() ||
			 checkHint53() ||
			 checkHint54() ||
			 checkHint55() ||
			 checkHint56() ||
			 checkHint57() ||
			 checkHint58() ||
			 checkHint59() ||
			 checkHint60() ||
			 checkHint61() ||
			 checkHint62() ||
			 checkHint63() ||
			 checkHint64() ||
			 checkHint65();
	}

	/// <summary>
	/// An item's pickup is asked before its actions, so a pending pickup wins over pending actions
	/// on the same item.
	/// </summary>
	private bool checkHint01()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint02()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint03()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BARRELS_PI_PAPER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint04()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW_BLADE };
		return !isPickupItemsCompleted(questItems);
	}

	/// <summary>
	/// HACKSAW_BROKEN appears only here, in an actions check together with the blade; no pickup
	/// check for it exists in this chain.
	/// </summary>
	private bool checkHint05()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW_BROKEN, QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW_BLADE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint06()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_GRILLE_BARREL };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint07()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_GRILLE_BARREL };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint08()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_CONDITIONER_PIPE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint09()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_CONDITIONER_PIPE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint10()
	{
		// Both barrel items are asked for pickup together, but only the jerrycan's actions follow
		// next; the pipe's actions wait until checkHint41, after the password encryption step.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BARRELS_JERRYCAN, QuestItemType.LEVEL_5_BARRELS_PIPE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint11()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BARRELS_JERRYCAN };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint12()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BARRELS_GENERATOR_KEY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint13()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BARRELS_GENERATOR_KEY };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint14()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_POWER_SHIELD_KEY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint15()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_POWER_SHIELD_KEY };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint16()
	{
		// Step checks name a QuestStep rather than items; this one and checkHint17 and 18 form a
		// run of three that are asked in turn once the power shield key's actions pass.
		return !isStepActionCompleted(QuestStep.LEVEL_5_SWITCHBOARD_METAL_PLATE_REMOVED);
	}

	private bool checkHint17()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_POWER_GENERATOR_TASK);
	}

	private bool checkHint18()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_BEDROOM_POWER_ON);
	}

	private bool checkHint19()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_IODINE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint20()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_IODINE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint21()
	{
		// The help paper is checked only for pickup; no actions check for it appears in the chain.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_IODINE_HELP_PAPER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint22()
	{
		// The screwdriver is checked for pickup alongside the toggle, but only the toggle's
		// actions are checked afterwards.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_TOGGLE, QuestItemType.LEVEL_5_BEDROOM_SCREWDRIVER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint23()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_TOGGLE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint24()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_PC_ROOM_POWER_ON);
	}

	private bool checkHint25()
	{
		// The lamp plug here and the PC room paper in checkHint26 are checked only for pickup, so
		// once picked up they never hold the chain back.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_LAMP_PLUG };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint26()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_PC_ROOM_PAPER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint27()
	{
		// The cabinet floppy's pickup is asked here with the tape, but its actions wait until
		// checkHint31, after the cable and computer steps.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_TAPE, QuestItemType.LEVEL_5_BEDROOM_CABINET_FLOPPY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint28()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_TAPE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint29()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_PC_ROOM_CABLE_PLUGGED_IN);
	}

	private bool checkHint30()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_COMPUTER_TURNED_ON);
	}

	private bool checkHint31()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_CABINET_FLOPPY };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint32()
	{
		// Each of the three encryption steps (dots, rubics and password, in checkHint32, 35 and
		// 40) is preceded by an actions check on a different floppy.
		return !isStepActionCompleted(QuestStep.LEVEL_5_ENCRYPTION_DOTS_TASK);
	}

	private bool checkHint33()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_BED1_FLOPPY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint34()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_BED1_FLOPPY };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint35()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_ENCRYPTION_RUBICS_TASK);
	}

	private bool checkHint36()
	{
		// The UV lamp is picked up here, but its actions are asked only in checkHint46; the knife
		// is checked only for pickup.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_TECH_ROOM_UV_LAMP, QuestItemType.LEVEL_5_TECH_ROOM_KNIFE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint37()
	{
		// The drill's actions come back much later, in checkHint61, after the mirror steps and the
		// detonator pickup; the nippers are checked only for pickup.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_PC_ROOM_DRILL, QuestItemType.LEVEL_5_PC_ROOM_NIPPERS };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint38()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_VENT_FLOPPY };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint39()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_VENT_FLOPPY };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint40()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_ENCRYPTION_PASSWORD_TASK);
	}


	private bool checkHint41()
	{
		// Second half of the barrel pipe from checkHint10: its actions are asked only after the
		// three encryption steps.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BARRELS_PIPE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint42()
	{
		// Checks 42 to 45 ask for pickup of the two solutes, the photopaper and the phototape.
		// Their actions follow in checkHint48 to 51 in a different order, after the UV lamp's
		// actions and the red lamp's pickup.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_SOLUTE_1 };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint43()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_SOLUTE_2 };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint44()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_PC_ROOM_PHOTOPAPER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint45()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_BED2_PHOTOTAPE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint46()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_TECH_ROOM_UV_LAMP };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint47()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_RED_LAMP };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint48()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_BED2_PHOTOTAPE };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint49()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_PC_ROOM_PHOTOPAPER };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint50()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_SOLUTE_1 };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint51()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_SOLUTE_2 };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint52()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_RED_LAMP };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint53()
	{
		// The printed photopaper is checked only for pickup, and only after the actions in
		// checkHint46 to 52 pass.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_PHOTOPAPER_PRINTED };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint54()
	{
		// This dynamite pickup pairs with checkHint62, which asks actions for the detonator and
		// dynamite together once the detonator is picked up in checkHint60.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_BEDROOM_DYNAMITE };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint55()
	{
		// The lab wrench here and the pipe paper in checkHint56 are checked only for pickup.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_WRENCH };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint56()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_PIPE_PAPER };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint57()
	{
		// The mirror is checked as two steps in sequence, broken before task, and both must pass
		// before the last door items are asked.
		return !isStepActionCompleted(QuestStep.LEVEL_5_LAB_MIRROR_BROKEN);
	}

	private bool checkHint58()
	{
		return !isStepActionCompleted(QuestStep.LEVEL_5_LAB_MIRROR_TASK);
	}

	private bool checkHint59()
	{
		// Keys and radio are asked for pickup together; only the radio's actions follow, in
		// checkHint64.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAST_DOOR_KEYS, QuestItemType.LEVEL_5_LAST_DOOR_RADIO };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint60()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_DETONATOR };
		return !isPickupItemsCompleted(questItems);
	}

	private bool checkHint61()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_PC_ROOM_DRILL };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint62()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAB_DETONATOR,  QuestItemType.LEVEL_5_BEDROOM_DYNAMITE};
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint63()
	{
		// DYNAMITE_CONTROLLED appears only in this actions check, after the detonator and dynamite
		// actions in checkHint62.
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_DYNAMITE_CONTROLLED };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint64()
	{
		QuestItemType[] questItems = new QuestItemType[] { QuestItemType.LEVEL_5_LAST_DOOR_RADIO };
		return !isAllItemsActonsCompleted(questItems);
	}

	private bool checkHint65()
	{
		// Last in the chain: when the lab door step passes, every check has passed and
		// GenerateHint returns false.
		return !isStepActionCompleted(QuestStep.LEVEL_5_LAB_DOOR_REMOVED);
	}
}
