/*
 * Circuit puzzle panel that builds rotatable chips and fixed connectors from the Chips and
 * Connectors children. Chips with a required item are shown once that item has been used. After
 * each rotation it checks whether every begin connector traces a path to another connector. When
 * all do, chip clicks are disabled and the task completes. TaskCompleted re-enables every chip and
 * restores its starting rotation.
 */
using UnityEngine;

public class SchemeTaskUI : CommonTaskUI {

	private ChipItemUI[] chipItems;
	private ChipItemUI[] connectors;
	
	protected override void OnInit() {
		base.OnInit();
		
		requireLock.itemUseCallback = UpdateItemStatus;
	}
	
	protected override ChildrenParseResult OnChildParse (Transform child, int index) {
        switch(child.name)
        {
            case "Chips":
				chipItems = new ChipItemUI[child.childCount];
				ParseChildrens(child, ParseChips);
                return ChildrenParseResult.CONTINUE;
            case "Connectors":
				connectors = new ChipItemUI[child.childCount];
				ParseChildrens(child, ParseConnectorChips);
                return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse (child, index);
        }
	}
	
	protected override void OnOpen () {
		base.OnOpen ();
		
		UpdateItemStatus();
	}
	
	void ParseChips(Transform child) {
		ChipItemUI chip = ClipUI.AddComponent<ChipItemUI>(child);
		chip.rotateCallback = OnChipRotated;
		// Chips and connectors are stored by their 1-based index, which must be unique within each
		// group.
		chipItems[chip.index-1] = chip;
	}
	
	void ParseConnectorChips(Transform child) {
		ChipItemUI chip = ClipUI.AddComponent<ChipItemUI>(child);
		connectors[chip.index-1] = chip;
	}

	void UpdateItemStatus() {
		for(int i=0;i<chipItems.Length;i++) {
			chipItems[i].UpdateStatus();
		}
	}
	
	void OnChipRotated() {
		for(int i=0;i<connectors.Length;i++) {
			// Non-begin connectors are skipped; with no begin connector at all, the first rotation
			// completes the task.
			if(connectors[i].isBegin && !connectors[i].hasReachedConnector()) return;
		}
		
		LockConnectors();
		Completed();
	}
	
	void LockConnectors() {
		for(int i=0;i<chipItems.Length;i++) {
			chipItems[i].isEnabled = false;
		}
	}
	
	void Reset() {
		for(int i=0;i<chipItems.Length;i++) {
			chipItems[i].isEnabled = true;
			chipItems[i].Reset();
		}
	}
	
	protected override void TaskCompleted () {
		Reset();
	}
}
