/*
 * Picks the first unfinished step of level 7 for the hint system. GenerateHint clears _hintData
 * and then evaluates checkHint01 through checkHint53 in order. Because || stops at the first true
 * result, the earliest check that reports an unfinished step decides the outcome, and later checks
 * never run. Each check passes either one QuestStep to isStepActionCompleted, or an array of item
 * types to isPickupItemsCompleted or isAllItemsActonsCompleted from CommonHint, and returns the
 * negation. The listed order is therefore the hint priority: inserting or moving a check changes
 * which step the player is pointed to.
 */
using UnityEngine;

public class Level7Hint : CommonHint {
	public Level7Hint () : base () {


	}

	public override bool GenerateHint () {
		// Cleared first so data from a previous call never survives into this one.
		_hintData = null;

		// Returns false only when all 53 checks return false. For example, if steps 01 to 06 are
		// done but the GB24 lock task is not, checkHint07 returns true and checks 08 to 53 are not
		// evaluated.
		return checkHint01 () || checkHint02 () || checkHint03 () || checkHint04 () || checkHint05 () || checkHint06 () || checkHint07 () 
			|| checkHint08 () || checkHint09 () || checkHint10 () || checkHint11 () || checkHint12 () || checkHint13 () || checkHint14 () 
			|| checkHint15 () || checkHint16 () || checkHint17 () || checkHint18 () || checkHint19 () || checkHint20 () || checkHint21 () 
			|| checkHint22 () || checkHint23 () || checkHint24 () || checkHint25 () || checkHint26 () || checkHint27 () || checkHint28 () 
			|| checkHint29 () || checkHint30 () || checkHint31 () || checkHint32 () || checkHint33 () || checkHint34 () || checkHint35 () 
			|| checkHint36 () || checkHint37 () || checkHint38 () || checkHint39 () || checkHint40 () || checkHint41 () || checkHint42 () 
			|| checkHint43 () || checkHint44 () || checkHint45 () || checkHint46 () || checkHint47 () || checkHint48 () || checkHint49 () 
			|| checkHint50 () || checkHint51 () || checkHint52 () || checkHint53 ();
	}

	private bool checkHint01 () {
		// First in the chain, so no other level 7 check runs until the office alarm step is
		// complete.
		return !isStepActionCompleted (QuestStep.LEVEL_7_OFFICE_ALARM_TASK);
	}

	private bool checkHint02 () { // key picked
		// Paired with checkHint03: the same key is checked for pickup first and for its actions
		// second. While the key is not picked up, this check returns true and checkHint03 is never
		// reached.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_STREET_BOARD_KEY };

		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint03 () { // Board opened
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_STREET_BOARD_KEY };

		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint04 () {
		// The pen follows the same pickup-then-actions pair pattern as the key.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_TABLE_PEN };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint05 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_TABLE_PEN };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint06 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_PAPER_BALL };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint07 () {
		// A step check placed between item pickups; it runs only once the paper ball pickup check
		// returns false.
		return !isStepActionCompleted (QuestStep.LEVEL_7_LOCK_GB24_TASK);
	}

	private bool checkHint08 () {
		// The mirror, flashlight and nippers pickups (08 to 10) come before any of their action
		// checks (11 to 13). So all three pickup hints are given before the first action hint.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MIRROR };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint09 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FLASHLIGHT };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint10 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SOFA_NIPPERS };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint11 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SOFA_NIPPERS };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint12 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MIRROR };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint13 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FLASHLIGHT };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint14 () {
		// The wires and the flashlight key are checked only for actions; neither has a pickup
		// check in this class.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MAILBOX_WIRES };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint15 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FLASHLIGHT_KEY };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint16 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MAGNET_CARD };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint17 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MAGNET_CARD };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint18 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CLOCK_KEY };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint19 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CLOCK_KEY };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint20 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SHELF_LIQUID };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint21 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SPRAY };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint22 () {
		// Two item types go in one call; the shelf liquid and spray pickups are checked separately
		// just before, in 20 and 21.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SPRAY, QuestItemType.LEVEL_7_SHELF_LIQUID };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint23 () {
		// The filled spray is checked only for actions, after the empty spray and the liquid.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SPRAY_FULL };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint24 () {
		// The bolt cutter and red film are passed together, so one check covers both pickups. The
		// bolt cutter's actions are checked later in checkHint30, and the red film's in
		// checkHint47.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_BOLT_CUTTER, QuestItemType.LEVEL_7_FILM_RED };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint25 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_LADDER };
	
		// True only while the cabinet ladder step is unfinished and isPickupItemsCompleted returns
		// false for the ladder. Example: if the ladder is picked up but the step is unfinished,
		// this returns false and checkHint26 returns true instead. Once the step is done, both
		// return false.
		return !isStepActionCompleted (QuestStep.LEVEL_7_CABINET_LADDER) && !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint26 () {
		return !isStepActionCompleted (QuestStep.LEVEL_7_CABINET_LADDER);
	}

	private bool checkHint27 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_LOCKER_CABLE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint28 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_LOCKER_CABLE };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint29 () {
		// The blue camera step is checked before the bolt cutter actions check that follows.
		return !isStepActionCompleted (QuestStep.LEVEL_7_CAMERA_BLUE);
	}

	private bool checkHint30 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_BOLT_CUTTER };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint31 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CROWBAR };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint32 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FLOOR_KEY };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint33 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MAILBOX_PACKAGE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint34 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SCISSORS };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint35 () {
		// The package and scissors are checked for actions together, after each was checked for
		// pickup alone in 33 and 34.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_MAILBOX_PACKAGE, QuestItemType.LEVEL_7_SCISSORS };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint36 () {
		return !isStepActionCompleted (QuestStep.LEVEL_7_FLOOR_PLANK_REVERSED);
	}

	private bool checkHint37 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_TOOLBOX_KEY_RIGHT };
	
		// The right toolbox key runs pickup, then its actions, then the toolbox key task step in
		// checkHint39.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint38 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_TOOLBOX_KEY_RIGHT };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint39 () {
		return !isStepActionCompleted (QuestStep.LEVEL_7_TOOLBOX_KEY_TASK);
	}

	private bool checkHint40 () {
		// The sandpaper and screwdriver pickups are passed together. The sandpaper's actions are
		// checked with the rough cylinder in 41. The screwdriver's are checked alone in 43, after
		// the polished cylinder in 42.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SANDPAPER, QuestItemType.LEVEL_7_SCREWDRIVER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint41 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CYLINDER_ROUGH, QuestItemType.LEVEL_7_SANDPAPER };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint42 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CYLINDER_POLISHED };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint43 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_SCREWDRIVER };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint44 () {
		// The yellow, blue and green film pickups (44 to 46) come before checkHint47. That check
		// covers actions for all four films, including the red one picked up in checkHint24.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FILM_YELLOW };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint45 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FILM_BLUE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint46 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_FILM_GREEN };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint47 () {
		QuestItemType[] itemTypes = new QuestItemType[] { 
			QuestItemType.LEVEL_7_FILM_RED,
			QuestItemType.LEVEL_7_FILM_BLUE, 
			QuestItemType.LEVEL_7_FILM_GREEN, 
			QuestItemType.LEVEL_7_FILM_YELLOW
		};
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint48 () {
		// The correct laser combination step is checked before the overall lasers task.
		return !isStepActionCompleted (QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION);
	}

	private bool checkHint49 () {
		return !isStepActionCompleted (QuestStep.LEVEL_7_LASERS_TASK);
	}

	private bool checkHint50 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CARTRIDGE,  QuestItemType.LEVEL_7_CARTRIDGE_SYMBOLS_TOP };
	
		// The cartridge and top-symbols cartridge pickups are checked together. The top-symbols
		// item's actions follow in 52, after the printed paper pickup in 51.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint51 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_PRINTED_PAPER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint52 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_7_CARTRIDGE_SYMBOLS_TOP };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint53 () {
		// Last check; when the symbols task is complete and every earlier check returned false,
		// GenerateHint returns false.
		return !isStepActionCompleted (QuestStep.LEVEL_7_SYMBOLS_TASK);
	}

}
