/*
 * A 4-by-3 grid of toggle locks. Changing one lock flips every other lock in the same row or
 * column. Once all twelve are on, the plate hides itself and records its quest step as completed.
 */
using UnityEngine;

public class SwitchboardMetalPlateUI : ClipUI {
    private const int LOCKS_ROW_COUNT = 3;
    private const int LOCKS_COLUMN_COUNT = 4;
    private const int LOCKS_COUNT = 12;

    protected IndexToggleUI[/*COLUMN*/, /*ROW*/] lockToggles;

    private bool switchLocksRequired = true;

    public SwitchboardMetalPlateUI() {
        lockToggles = new IndexToggleUI[LOCKS_COLUMN_COUNT, LOCKS_ROW_COUNT];
    }

    protected override void OnInit() {
        base.OnInit();
    }  

    protected override ChildrenParseResult OnChildParse(Transform child, int index) {
        switch (child.name) {
            case "Locks":
                ParseChildrens(child, ParseLocks);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }

    private void ParseLocks(Transform child) {
        IndexToggleUI toggle = AddComponent<IndexToggleUI>(child);
        toggle.indexToggleValueChangeCallback = valueChangeCallback;
        // Toggle indexes run row by row, four per row, so index 6 lands in column 2, row 1.
        int columnIndex = toggle.index % LOCKS_COLUMN_COUNT;
        int rowIndex = toggle.index / LOCKS_COLUMN_COUNT;
        lockToggles[columnIndex, rowIndex] = toggle;
    }

    protected virtual void valueChangeCallback(int index) {
        if (switchLocksRequired) {
            switchConnectedLocks(index);

            if (this.isLocksOpened) {
                this.visible = false;

                ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_5_SWITCHBOARD_METAL_PLATE_REMOVED);
            }
        }
    }

    public bool isLocksOpened {
        get {
            // Every one of the twelve slots must have been filled during parsing.
            for (int j = 0; j < lockToggles.GetLength(1); j++) {
                for (int i = 0; i < lockToggles.GetLength(0); i++) {
                    if (!lockToggles[i,j].value) {
                        return false;
                    }
                }
            }

            return true;
        }
    }

    /// <summary>
    /// With index 6 this flips the other two locks of column 2 and the three other locks of row 1.
    /// The pressed lock itself stays as the player set it.
    /// </summary>
    private void switchConnectedLocks(int index) {
        // The flag is cleared during the flips so that any value-change callback they raise is
        // ignored instead of cascading.
        switchLocksRequired = false;
        
        int columnIndex = index % LOCKS_COLUMN_COUNT;
        int rowIndex = index / LOCKS_COLUMN_COUNT;

        for (int j = 0; j < lockToggles.GetLength(1); j++) {
            for (int i = 0; i < lockToggles.GetLength(0); i++) {
                if (columnIndex == i || rowIndex == j) {
                    if (columnIndex != i || rowIndex != j) {
                        lockToggles[i, j].value = !lockToggles[i, j].value;
                    }
                }
            }
        }

        switchLocksRequired = true;
    }
}
