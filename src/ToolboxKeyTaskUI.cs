/*
 * Sliding puzzle with twelve drivers around a box grid. The handlers map slots 0-2 to the top, 3-5
 * to the left, 6-8 to the right and 9-11 to the bottom, and each driver is paired with an opposite
 * driver. A click moves the clicked driver and its opposite by SHIFT local units over
 * DRIVER_MOVEMENT_SPEED seconds, and moves each box on the clicked driver's related positions one
 * slot along. It then updates which drivers are enabled or blocked and checks whether every box in
 * winPositions has reached its slot. Box slots live in boxPositions and update immediately, before
 * the tweens finish.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class ToolboxKeyTaskUI : CommonTaskUI {
    /// <summary>
    /// SHIFT sets how far both the drivers and the boxes travel, in local units. Its sign in each
    /// handler picks the direction.
    /// </summary>
    private const int SHIFT = 100;
    /// <summary>
    /// Used as a tween duration in seconds, not as a speed.
    /// </summary>
    private const float DRIVER_MOVEMENT_SPEED = 1.5f;

    public Image[] boxes;
    public Image missedBox;

    public ToolboxPosition[] boxPositions;
    public ToolboxDriver[] toolboxDrivers;
    public ToolboxPosition[] winPositions;

    /// <summary>
    /// Per-driver flag; a blocked driver ignores clicks.
    /// </summary>
    private bool[] blockedDrivers;

    /// <summary>
    /// Both flags stay true from the start of a move until the matching tween's OnComplete. Any
    /// click while either is set is ignored.
    /// </summary>
    private bool ongoingClickedButtonProcess = false;
    private bool ongoingDependentButtonProcess = false;

    protected override void OnInit() {
        base.OnInit();
        this.requireLock.itemUseCallback = updateMissedParts;
    }

    protected override void OnOpen() {
        base.OnOpen();

        // Recreated all false on every opening, clearing any blocks left from before.
        this.blockedDrivers = new bool[this.toolboxDrivers.Length];
    }

    /// <summary>
    /// Shows the missed box once the required lock is no longer visible.
    /// </summary>
    void updateMissedParts() {
        this.missedBox.enabled = !this.requireLock.visible;
    }

    /// <summary>
    /// Top-left moves vertically together with driver 9. Afterwards, drivers 5 and 8 become blocked
    /// if any of 0, 1 or 2 is disabled. Drivers 3 and 6 are unblocked only if 10 and 11 are both
    /// enabled.
    /// </summary>
    public void onTopLeftDriverClick() {
        this.makeMove(0, 9, SHIFT,
                    new int[] { 5, 8 },
                    new int[] { 0, 1, 2 },
                    new int[] { 3, 6 },
                    areDriverButtonsEnabled(new int[] { 10, 11 }),
                    false);
    }

    /// <summary>
    /// Differs from top-left only in the driver pair and in the siblings checked for removeBlocks.
    /// </summary>
    public void onTopCenterDriverClick() {
        this.makeMove(1, 10, SHIFT,
                    new int[] { 5, 8 },
                    new int[] { 0, 1, 2 },
                    new int[] { 3, 6 },
                    areDriverButtonsEnabled(new int[] { 9, 11 }),
                    false);
    }

    public void onTopRightDriverClick() {
        this.makeMove(2, 11, SHIFT,
                    new int[] { 5, 8 },
                    new int[] { 0, 1, 2 },
                    new int[] { 3, 6 },
                    areDriverButtonsEnabled(new int[] { 9, 10 }),
                    false);
    }

    /// <summary>
    /// Left-side handlers pass -SHIFT and horizontal movement, and pair each driver with the one
    /// three slots higher, e.g. 3 with 6.
    /// </summary>
    public void onLeftTopDriverClick() {
        this.makeMove(3, 6, -SHIFT,
                    new int[] { 2, 11 },
                    new int[] { 3, 4, 5 },
                    new int[] { 0, 9 },
                    areDriverButtonsEnabled(new int[] { 7, 8 }),
                    true);
    }

    public void onLeftCenterDriverClick() {
        this.makeMove(4, 7, -SHIFT,
                    new int[] { 2, 11 },
                    new int[] { 3, 4, 5 },
                    new int[] { 0, 9 },
                    areDriverButtonsEnabled(new int[] { 6, 8 }),
                    true);
    }

    public void onLeftBottomDriverClick() {
        this.makeMove(5, 8, -SHIFT,
                    new int[] { 2, 11 },
                    new int[] { 3, 4, 5 },
                    new int[] { 0, 9 },
                    areDriverButtonsEnabled(new int[] { 6, 7 }),
                    true);
    }

    public void onRightTopDriverClick() {
        this.makeMove(6, 3, SHIFT,
                    new int[] { 0, 9 },
                    new int[] { 6, 7, 8 },
                    new int[] { 2, 11 },
                    areDriverButtonsEnabled(new int[] { 4, 5 }),
                    true);
    }

    public void onRightCenterDriverClick() {
        this.makeMove(7, 4, SHIFT,
                    new int[] { 0, 9 },
                    new int[] { 6, 7, 8 },
                    new int[] { 2, 11 },
                    areDriverButtonsEnabled(new int[] { 3, 5 }),
                    true);
    }

    public void onRightBottomDriverClick() {
        this.makeMove(8, 5, SHIFT,
                    new int[] { 0, 9 },
                    new int[] { 6, 7, 8 },
                    new int[] { 2, 11 },
                    areDriverButtonsEnabled(new int[] { 3, 4 }),
                    true);
    }

    /// <summary>
    /// Bottom handlers mirror the top ones. They use a negative shift, pair 9 with 0, block 3 and 6
    /// based on the bottom row, and unblock 5 and 8.
    /// </summary>
    public void onBottomLeftDriverClick() {
        this.makeMove(9, 0, -SHIFT,
                    new int[] { 3, 6 },
                    new int[] { 9, 10, 11 },
                    new int[] { 5, 8 },
                    areDriverButtonsEnabled(new int[] { 1, 2 }),
                    false);
    }

    public void onBottomCenterDriverClick() {
        this.makeMove(10, 1, -SHIFT,
                    new int[] { 3, 6 },
                    new int[] { 9, 10, 11 },
                    new int[] { 5, 8 },
                    areDriverButtonsEnabled(new int[] { 0, 2 }),
                    false);
    }

    public void onBottomRightDriverClick() {
        this.makeMove(11, 2, -SHIFT,
                    new int[] { 3, 6 },
                    new int[] { 9, 10, 11 },
                    new int[] { 5, 8 },
                    areDriverButtonsEnabled(new int[] { 0, 1 }),
                    false);
    }

    /// <summary>
    /// clickedButtonIndex and dependentButtonIndex index toolboxDrivers. dependentSideButtonIndexes
    /// are the drivers that blockButtons may block, judged by dependentSideButtonBlockingIndexes.
    /// unblockedButtonIndexes are cleared only when removeBlocks is true, and the caller computes
    /// removeBlocks before the move.
    /// </summary>
    private void makeMove(int clickedButtonIndex, int dependentButtonIndex, int shift, 
                          int[] dependentSideButtonIndexes, int[] dependentSideButtonBlockingIndexes, int[] unblockedButtonIndexes, 
                          bool removeBlocks, bool horizontal) {
        if (!ongoingClickedButtonProcess && !ongoingDependentButtonProcess) {
            ToolboxDriver clickedButton = this.toolboxDrivers[clickedButtonIndex];
            ToolboxDriver dependentButton = this.toolboxDrivers[dependentButtonIndex];

            // Only the clicked driver's block flag is checked; the opposite driver's flag is not.
            if (!this.blockedDrivers[clickedButtonIndex]) {
                Button clickedDriverButton = clickedButton.driverButton;
                Button dependentDriverButton = dependentButton.driverButton;

                Tweener clickedButtonTween = null;
                Tweener dependentButtonTween = null;

                this.ongoingClickedButtonProcess = true;
                this.ongoingDependentButtonProcess = true;

                if (horizontal) {
                    clickedButtonTween = clickedDriverButton.transform.DOLocalMoveX(clickedDriverButton.transform.localPosition.x + shift, DRIVER_MOVEMENT_SPEED);
                    dependentButtonTween = dependentDriverButton.transform.DOLocalMoveX(dependentDriverButton.transform.localPosition.x + shift, DRIVER_MOVEMENT_SPEED);
                } else {
                    clickedButtonTween = clickedDriverButton.transform.DOLocalMoveY(clickedDriverButton.transform.localPosition.y + shift, DRIVER_MOVEMENT_SPEED);
                    dependentButtonTween = dependentDriverButton.transform.DOLocalMoveY(dependentDriverButton.transform.localPosition.y + shift, DRIVER_MOVEMENT_SPEED);
                }

                // These callbacks are the only place the two busy flags are cleared.
                clickedButtonTween.OnComplete(onClickedButtonFinish);
                dependentButtonTween.OnComplete(onDependentButtonFinish);

                int[] relatedPositions = clickedButton.relatedPositions;

                // Forward moves walk the related positions from last to first, so each box steps
                // into a slot that was just vacated. Walking the other way could pick up the box
                // just moved into slot i+1 again. Backward moves walk from the start for the same
                // reason.
                if (clickedButton.movingForward) {
                    for (int i = relatedPositions.Length - 1; i >= 0; i--) {
                        if (horizontal) {
                            changeBoxHorizontalPosition(relatedPositions, i, 1, shift);
                        } else {
                            changeBoxVerticalPosition(relatedPositions, i, 1, shift);
                        }
                    }
                } else {
                    for (int i = 0; i < relatedPositions.Length; i++) {
                        if (horizontal) {
                            changeBoxHorizontalPosition(relatedPositions, i, -1, shift);
                        } else {
                            changeBoxVerticalPosition(relatedPositions, i, -1, shift);
                        }
                    }
                }

                // Traced: if both drivers are enabled, the clicked one is disabled and the
                // opposite stays enabled. Clicking that opposite next gives !false, so both end up
                // enabled again.
                clickedDriverButton.enabled = !dependentDriverButton.enabled;
                dependentDriverButton.enabled = true;

                blockButtons(dependentSideButtonBlockingIndexes, dependentSideButtonIndexes);
                unblockButtons(unblockedButtonIndexes, removeBlocks);

                // Runs on the slot data already updated above, so a winning move completes the
                // task while its tweens are still running.
                if (checkForWin()) {
                    Completed();
                }
            }
        }
    }

    private void onClickedButtonFinish() {
        ongoingClickedButtonProcess = false;
    }

    private void onDependentButtonFinish() {
        ongoingDependentButtonProcess = false;
    }

    /// <summary>
    /// Every winPositions entry must match; an empty winPositions counts as a win.
    /// </summary>
    private bool checkForWin() {
        for (int i = 0; i < this.winPositions.Length; i++) {
            ToolboxPosition finalPosition = this.winPositions[i];

            if (!checkBoxPosition(finalPosition.boxIndex, finalPosition.currentPosition)) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Only the first entry with this boxIndex is checked. A box missing from boxPositions fails.
    /// </summary>
    private bool checkBoxPosition(int boxIndex, int position) {
        for (int i = 0; i < this.boxPositions.Length; i++) {
            ToolboxPosition toolboxPosition = this.boxPositions[i];

            if (toolboxPosition.boxIndex == boxIndex) {
                return toolboxPosition.currentPosition == position;
            }
        }
        return false;
    }

    private void changeBoxHorizontalPosition(int[] relatedPositions, int currentPositionIndex, int positionShift, int shift) {
        ToolboxPosition currentPosition = findToolboxPosition(relatedPositions[currentPositionIndex]);
        if (currentPosition != null) {
            Image currentBox = this.boxes[currentPosition.boxIndex];
            currentBox.transform.DOLocalMoveX(currentBox.transform.localPosition.x + shift, DRIVER_MOVEMENT_SPEED);
            // Moves the slot to the next (+1) or previous (-1) entry of relatedPositions. When no
            // box sits on the slot, nothing moves.
            currentPosition.currentPosition = relatedPositions[currentPositionIndex + positionShift];
        }
    }

    private void changeBoxVerticalPosition(int[] relatedPositions, int currentPositionIndex, int positionShift, int shift) {
        ToolboxPosition currentPosition = findToolboxPosition(relatedPositions[currentPositionIndex]);
        if (currentPosition != null) {
            Image currentBox = this.boxes[currentPosition.boxIndex];
            currentBox.transform.DOLocalMoveY(currentBox.transform.localPosition.y + shift, DRIVER_MOVEMENT_SPEED);
            currentPosition.currentPosition = relatedPositions[currentPositionIndex + positionShift];
        }
    }

    /// <summary>
    /// One decision covers all listed drivers. If any blocking driver is disabled, they all become
    /// blocked; otherwise they are all unblocked.
    /// </summary>
    private void blockButtons(int[] blockingButtonIndexes, int[] dependentSideButtonIndexes) {
        bool block = false;

        for (int i = 0; i < blockingButtonIndexes.Length; i++) {
            if (!this.toolboxDrivers[blockingButtonIndexes[i]].driverButton.enabled) {
                block = true;
                break;
            }
        }

        for (int i = 0; i < dependentSideButtonIndexes.Length; i++) {
            this.blockedDrivers[dependentSideButtonIndexes[i]] = block;
        }
    }

    private void unblockButtons(int[] unblockedButtonIndexes, bool removeBlocks) {
        if (removeBlocks) {
            for (int i = 0; i < unblockedButtonIndexes.Length; i++) {
                this.blockedDrivers[unblockedButtonIndexes[i]] = false;
            }
        }
    }

    /// <summary>
    /// Returns the first boxPositions entry on the slot, or null when the slot is empty.
    /// </summary>
    private ToolboxPosition findToolboxPosition(int position) {
        for (int i = 0; i < this.boxPositions.Length; i++) {
            if (this.boxPositions[i].currentPosition == position) {
                return this.boxPositions[i];
            }
        }
        return null;
    }

    /// <summary>
    /// True for an empty list. False as soon as one listed driver's Button component is disabled.
    /// </summary>
    private bool areDriverButtonsEnabled(int[] driverIndexes) {
        for (int i = 0; i < driverIndexes.Length; i++) {
            if (!this.toolboxDrivers[driverIndexes[i]].driverButton.enabled) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Writes the anchored positions of all twelve driver buttons to the console. Each transform
    /// must be a RectTransform, or the cast throws.
    /// </summary>
    private void printDrivers() {
        Vector2 topLeft = ((RectTransform)this.toolboxDrivers[0].driverButton.transform).anchoredPosition;
        Vector2 topCenter = ((RectTransform)this.toolboxDrivers[1].driverButton.transform).anchoredPosition;
        Vector2 topRight = ((RectTransform)this.toolboxDrivers[2].driverButton.transform).anchoredPosition;
        Vector2 leftTop = ((RectTransform)this.toolboxDrivers[3].driverButton.transform).anchoredPosition;
        Vector2 leftCenter = ((RectTransform)this.toolboxDrivers[4].driverButton.transform).anchoredPosition;
        Vector2 leftBottom = ((RectTransform)this.toolboxDrivers[5].driverButton.transform).anchoredPosition;
        Vector2 rightTop = ((RectTransform)this.toolboxDrivers[6].driverButton.transform).anchoredPosition;
        Vector2 rightCenter = ((RectTransform)this.toolboxDrivers[7].driverButton.transform).anchoredPosition;
        Vector2 rightBottom = ((RectTransform)this.toolboxDrivers[8].driverButton.transform).anchoredPosition;
        Vector2 bottomLeft = ((RectTransform)this.toolboxDrivers[9].driverButton.transform).anchoredPosition;
        Vector2 bottomCenter = ((RectTransform)this.toolboxDrivers[10].driverButton.transform).anchoredPosition;
        Vector2 bottomRight = ((RectTransform)this.toolboxDrivers[11].driverButton.transform).anchoredPosition;

        Debug.Log("-----------------DRIVERS------------------");
        Debug.Log(string.Format("TopLeft:[{0}] | TopCent:[{1}] | TopRight:[{2}] \n LeftTop:[{3}] | LeftCent:[{4}] : LeftBottom:[{5}]\n", topLeft, topCenter, topRight, leftTop, leftCenter, leftBottom));
        Debug.Log(string.Format("RightTop:[{0}] | RightCenter:[{1}] | RightBottom:[{2}] \n BottomLeft:[{3}] | BottomCenter:[{4}] : BottomRight:[{5}]\n", rightTop, rightCenter, rightBottom, bottomLeft, bottomCenter, bottomRight));
        Debug.Log("------------------------------------------");
    }

    /// <summary>
    /// Pairs a box, by index into boxes, with the slot it occupies. In winPositions the slot is the
    /// target.
    /// </summary>
    [Serializable]
    public class ToolboxPosition {
        public int boxIndex;
        public int currentPosition;
    }

    /// <summary>
    /// relatedPositions lists, in order, the slots that boxes pass through when this driver is
    /// pressed. movingForward picks the direction along that list.
    /// </summary>
    [Serializable]
    public class ToolboxDriver {
        public Button driverButton;
        public int[] relatedPositions;
        public bool movingForward = false;
    }
}
