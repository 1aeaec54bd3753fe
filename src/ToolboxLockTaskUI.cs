/*
 * Nine-button sequence lock. Each press disables its button and shows its red line, and the
 * attempt stays winning only while each press matches winCombination in order. After four presses
 * all buttons lock. A correct sequence completes the task; a wrong one resets after half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class ToolboxLockTaskUI : CommonTaskUI {
    private IndexButtonUI[] numberButtons = new IndexButtonUI[9];

    private int[] winCombination = new int[] { 4, 3, 7, 6 };
    private int nextButtonIndex = 0;

    public Image[] redLines;

    private bool win = true;

    protected override void OnOpen() {
        base.OnOpen();

        reset(0.0f);
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index) {
        switch (child.name) {
            case "NumberButtons":
                ParseChildrens(child, ParseNumberButtons);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }

    private void ParseNumberButtons(Transform child) {
        IndexButtonUI button = AddComponent<IndexButtonUI>(child);
        button.indexButtonClickCallback = NumberClickCallback;
        button.enabledButtonVisibility = 0.0f;
        button.disabledButtonVisibility = 0.0f;
        numberButtons[button.index] = button;
    }

    private void NumberClickCallback(int index) {
        numberButtons[index].isEnabled = false;
        // redLines is indexed by button index, so it needs an entry for each of the nine buttons.
        redLines[index].enabled = true;
        // &= keeps any single miss: pressing 4, 3, 5, 6 turns win false at the third press, and it
        // stays false.
        this.win &= this.winCombination[this.nextButtonIndex] == index;
        this.nextButtonIndex++;

        // reset sets the counter back to 0, so this fires exactly on the fourth press of an
        // attempt.
        if ((this.nextButtonIndex % this.winCombination.Length) == 0) {
            LockButtons(true);

            if (this.win) {
                this.finishTask();
            } else {
                this.reset(0.5f);
            }
        }
    }

    private void finishTask() {
        this.Completed();
    }

    private void reset(float delay = 0.0f) {
        // The counters are cleared at once, while the coroutine re-enables the buttons and hides
        // the lines only after the delay.
        this.StartCoroutine(start(delay));
        this.nextButtonIndex = 0;
        this.win = true;
    }

    private void LockButtons(bool value) {
        for (int i = 0; i < this.numberButtons.Length; i++) {
            this.numberButtons[i].isEnabled = !value;
        }
    }

    private IEnumerator start(float delay) {
        yield return new WaitForSeconds(delay);

        for (int i = 0; i < this.numberButtons.Length; i++) {
            this.numberButtons[i].isEnabled = true;
        }

        for (int i = 0; i < this.redLines.Length; i++) {
            this.redLines[i].enabled = false;
        }
    }
}
