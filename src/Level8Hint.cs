/*
 * Picks the first unfinished step of level 8 for the hint system, grouped by the existing section
 * comments into stone, labyrinth, fireplace and Latin parts. GenerateHint clears _hintData and
 * evaluates checkHint01 through checkHint63 with ||, so evaluation stops at the first check that
 * returns true. The position of each check therefore sets its priority. Every check negates one
 * CommonHint query: isStepActionCompleted for a QuestStep, or isPickupItemsCompleted or
 * isAllItemsActonsCompleted for an array of item types. Checks mostly come in pairs, a pickup
 * check followed by an actions check on the same item, so an item's pickup check is reached before
 * its actions check.
 */
using UnityEngine;

public class Level8Hint : CommonHint {
	public Level8Hint () : base () {


	}

	public override bool GenerateHint () {
		// Reset before the chain so nothing from a previous call remains.
		_hintData = null;

		// Returns false only when all 63 checks return false. Example: if the stone is picked up
		// and used but the outdoor window step is unfinished, checkHint01 and 02 return false.
		// checkHint03 then returns true, and checks 04 to 63 are not evaluated.
		return  checkHint01 () || checkHint02 () || checkHint03 () || checkHint04 () || checkHint05 () || checkHint06 () || checkHint07 () ||
		checkHint08 () || checkHint09 () || checkHint10 () || checkHint11 () || checkHint12 () || checkHint13 () || checkHint14 () ||
		checkHint15 () || checkHint16 () || checkHint17 () || checkHint18 () || checkHint19 () || checkHint20 () || checkHint21 () ||
		checkHint22 () || checkHint23 () || checkHint24 () || checkHint25 () || checkHint26 () || checkHint27 () || checkHint28 () ||
		checkHint29 () || checkHint30 () || checkHint31 () || checkHint32 () || checkHint33 () || checkHint34 () || checkHint35 () ||
		checkHint36 () || checkHint37 () || checkHint38 () || checkHint39 () || checkHint40 () || checkHint41 () || checkHint42 () ||
		checkHint43 () || checkHint44 () || checkHint45 () || checkHint46 () || checkHint47 () || checkHint48 () || checkHint49 () ||
		checkHint50 () || checkHint51 () || checkHint52 () || checkHint53 () || checkHint54 () || checkHint55 () || checkHint56 () ||
		checkHint57 () || checkHint58 () || checkHint59 () || checkHint60 () || checkHint61 () || checkHint62 () || checkHint63();
	}

	// Stone
	private bool checkHint01 () { // Pickup Stone
		// First check, so no other level 8 check runs until isPickupItemsCompleted returns true
		// for the big stone.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_BIG_STONE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint02 () { // Break window
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_BIG_STONE };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint03 () { // Open Window
		// A step check that follows the stone's pickup and actions; it is reached only when both
		// stone checks return false.
		return !isStepActionCompleted (QuestStep.LEVEL_8_OUTDOOR_WINDOW_OPENED);
	}

	private bool checkHint04 () { // Mortar for formula
		// The mortar is checked only for pickup; no actions check in this class names it.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_MORTAR };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint05 () { // Chalk
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CHALK };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint06 () { // Chalk pickup
		// The crushed chalk is a distinct item type from LEVEL_8_CHALK. Its pickup is checked
		// here, but its actions only later in checkHint10, after the ruler and tape.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CHALK_CRUSHED };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint07 () { // Ruler Pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_RULER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint08 () { // Ruler break
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_RULER };
	
		// The ruler's actions come before the tape pickup, while the tape's own actions wait until
		// checkHint13, after the shaving swab pair.
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint09 () { // Tape pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_TAPE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint10 () { // Chalk mix
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CHALK_CRUSHED };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint11 () { // Shaving swab pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_SHAVING_SWAB };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint12 () { // Shaving glue
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_SHAVING_SWAB };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint13 () { // Tape mix
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_TAPE };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint14 () { // Map emblem first
		// The emblems are collected in the order 2, 3, 4, 1 across checks 14, 17, 20 and 26, each
		// followed by the checks that lead to the next one. checkHint27 then checks actions for
		// all four together.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_MAP_EMBLEM_2 };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint15 () { // Green cylinder
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_GREEN_CYLINDER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint16 () { // Green cylinder action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_GREEN_CYLINDER };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint17 () { // Emblem Keymaster
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_MAP_EMBLEM_3 };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint18 () { // Card pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_GAME_CARD };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint19 () { // Card reform
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_GAME_CARD };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint20 () { // Emblem King
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_MAP_EMBLEM_4 };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint21 () { // 01 Screwdriver pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_SCREWDRIVER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint22 () { // Battery pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_ARROWS_GAME_BATTERY };
	
		// The screwdriver and battery pickups (21, 22) come before their actions (23, 24), so both
		// pickups are checked before either item's actions.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint23 () { // Screwdriver action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_SCREWDRIVER };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint24 () { // Battery opened
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_ARROWS_GAME_BATTERY };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint25 () { // Wrench
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_WRENCH };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint26 () { // Emblem Queen
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_MAP_EMBLEM_1 };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint27 () { // All emblems
		QuestItemType[] itemTypes = new QuestItemType[] {
			QuestItemType.LEVEL_8_MAP_EMBLEM_1,
			QuestItemType.LEVEL_8_MAP_EMBLEM_2,
			QuestItemType.LEVEL_8_MAP_EMBLEM_3,
			QuestItemType.LEVEL_8_MAP_EMBLEM_4 
		};
	
		// Passed as one array, so a single check covers the actions of all four emblems. It is
		// reached only after each emblem's pickup check returned false.
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint28 () { // Paper
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CABIN_MAP };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint29 () { // Completed Emblems
		// Ends the stone section; the labyrinth checks are reached only after the emblem lock task
		// is complete.
		return !isStepActionCompleted (QuestStep.LEVEL_8_EMBLEM_LOCK_TASK);
	}
	
	// Labyrinth

	private bool checkHint30 () { // Scalpel pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_SCALPEL };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint31 () { // Scalpel action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_SCALPEL };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint32 () {
		// The rope is checked only for actions; no pickup check for it exists in this class.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_ROPE };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint33 () { // Cellar handle
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CELLAR_HANDLE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint34 () { // Cellar handle action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CELLAR_HANDLE };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint35 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_FIREWOOD };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint36 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_FIREWOOD };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint37 () { // Chains pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CHAINS };
	
		// The chains and weight are checked only for pickup here. checkHint43 later checks pickup
		// of the combined weight, chain and brush item, after the chimney brush pickup.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint38 () { // Weight pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_WEIGHT };
	
		return !isPickupItemsCompleted (itemTypes);
	}


	private bool checkHint39 () { // Magnet Pickup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_LABYRINTH_MAGNET };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint40 () { // Magnet action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_LABYRINTH_MAGNET };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint41 () { // Completed LaBirinth
		// Ends the labyrinth section, so the fireplace checks are reached only after the labyrinth
		// task step is complete.
		return !isStepActionCompleted (QuestStep.LEVEL_8_LABYRINTH_TASK);
	}

	// Fireplace
	private bool checkHint42 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_CHIMNEY_BRUSH };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint43 () { // Mix Brush and Weight
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_WEIGHT_CHAIN_BRUSH };
	
		// Checks pickup of the combined item, and checkHint44 then checks its actions.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint44 () { // Brush and weight complete
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_WEIGHT_CHAIN_BRUSH };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint45 () { // Pickup Glicerol
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_GLYCEROL };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint46 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_BOOK_KEY };
	
		// The book key is checked only for pickup in this class.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint47 () { // Potassium
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_POTASSIUM };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint48 () { // Potassium action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_POTASSIUM };
	
		// The potassium's actions are checked before the glycerol's in checkHint49, even though
		// the glycerol pickup comes first in checkHint45.
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint49 () { // Glicerol action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_GLYCEROL };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint50 () { // Cold water cup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_COLD_WATER_CUP };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint51 () { // Cold water cup action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_COLD_WATER_CUP };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint52 () { // Hot water cup
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_HOT_CUP };
	
		// The hot cup is checked only for pickup, after the cold water cup's actions.
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint53 () { // Fire Iron
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_FIRE_IRON };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint54 () { // Fire Iron action
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_FIRE_IRON };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint55 () { // Paper
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_FIREPLACE_PAPER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint56 () { // Done Fireplace step
		// Closes the fireplace section; the Latin section checks follow.
		return !isStepActionCompleted (QuestStep.LEVEL_8_FIREPLACE_BLOCKS_TASK);
	}

	// Latin

	private bool checkHint57 () {
		// The Latin lock circle pickup is checked here, but its actions only in checkHint61, after
		// the fireplace cylinder, pliers and last lock paper pickups.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_LATIN_LOCK_CIRCLE };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint58 () {
		// The fireplace cylinder, pliers and last lock paper are each checked only for pickup in
		// this class.
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_FIREPLACE_CYLINDER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint59 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_PLIERS };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint60 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_LAST_LOCK_PAPER };
	
		return !isPickupItemsCompleted (itemTypes);
	}

	private bool checkHint61 () {
		QuestItemType[] itemTypes = new QuestItemType[] { QuestItemType.LEVEL_8_LATIN_LOCK_CIRCLE };
	
		return !isAllItemsActonsCompleted (itemTypes);
	}

	private bool checkHint62 () { // Latin lock completed
		return !isStepActionCompleted (QuestStep.LEVEL_8_LATIN_LOCK_TASK);
	}

	private bool checkHint63 () { // Level completed
		// Last in the chain and the only check of LEVEL_8_COMPLETED; once that step and all
		// earlier ones are complete, GenerateHint returns false.
		return !isStepActionCompleted (QuestStep.LEVEL_8_COMPLETED);
	}
}
