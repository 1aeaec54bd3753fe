/*
 * Runs a 15-button ordering puzzle. Each press disables its button and is compared with the next
 * entry of winCombination. After the fifteenth press the round either lights the lamp and
 * completes the task, or resets everything. The battery images show which required items have been
 * used.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowsTaskUI : CommonTaskUI {
	private Image winLamp;
	private IndexButtonUI[] numberButtons = new IndexButtonUI[15];
	private Image battery;
	private Image batteryCap;
	private int[] winCombination = new int[] { 6, 5, 12, 14, 3, 7, 4, 0, 2, 1, 9, 10, 13, 11, 8 };

	private int nextButtonIndex;
	private bool win;
	protected override void OnInit() {
		base.OnInit();
		requireLock.itemUseCallback = checkMissedParts;
		reset();
	}

	void checkMissedParts() {
		// The cap stays visible until the first required item is used, and the battery appears
		// only after the second one is used.
		batteryCap.enabled = !ClientDataVo.userData.HasUsedItem(requireLock.requireItems[0]);
		battery.enabled = ClientDataVo.userData.HasUsedItem(requireLock.requireItems[1]);
	}

	protected override void OnOpen() {
		base.OnOpen();
		reset();
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index) {
		switch (child.name) {
			case "Lamp":
				winLamp = AddComponent<Image>(child);
				return ChildrenParseResult.CONTINUE;
			case "NumberButtons":
				ParseChildrens(child, ParseNumberButtons);
				return ChildrenParseResult.CONTINUE;
			case "Battery":
				battery = AddComponent<Image>(child);
				return ChildrenParseResult.CONTINUE;
			case "BatteryCap":
				batteryCap = AddComponent<Image>(child);
				return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

	void ParseNumberButtons(Transform child) {
		IndexButtonUI childButton = AddComponent<IndexButtonUI>(child);
		childButton.indexButtonClickCallback = NumberClickCallback;
		// Buttons are stored by their own index, so each child must carry a distinct index from 0
		// to 14.
		numberButtons[childButton.index] = childButton;
	}

	private void NumberClickCallback( int index) {
		numberButtons[index].isEnabled = false;
		// A single wrong press clears win for the rest of the round, but the player still presses
		// all 15 buttons before the reset.
		win &= (winCombination[nextButtonIndex] == index);
		// Advances and wraps to 0 after the 15th press, which is the only point where the round is
		// judged.
		if ((nextButtonIndex = ((nextButtonIndex + 1) % winCombination.Length)) == 0) {
			if (win) {
				finishTask();
			} else {
				reset();
			}
		}
	}

	private void finishTask() {
		winLamp.enabled = true;
		Completed();
	}
	private void reset() {
		LockButtons(false);
		checkMissedParts();
		winLamp.enabled = false;
		nextButtonIndex = 0;
		win = true;
	}


	private void LockButtons(bool value) {
		for (var i = 0; i < numberButtons.Length; i++) {
			numberButtons[i].isEnabled = !value;
		}
	}

}
