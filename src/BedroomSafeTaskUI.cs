/*
 * Combination safe with one spinner and an Enter button. Each press checks the spinner against the
 * current entry of CORRECT_AREAS, moves to the next entry on a hit and restarts from the first on
 * a miss. After the last entry is matched it consumes the help paper, and the iodine item if held,
 * then completes. The spinner's target is rewritten from the step counter after every press.
 */
using UnityEngine;

public class BedroomSafeTaskUI : CommonTaskUI {

	protected BedroomSafeSpinnerUI spinner;
	protected ButtonUI enterButton;
	private int[] CORRECT_AREAS = {1, 9, 6, 0};
	private int correctAnswersCount;
	
	protected override void OnInit() {
		base.OnInit();
		SpinnerSettings();
		TaskCompleted();
	}
	
	protected virtual void SpinnerSettings () {}

	protected override ChildrenParseResult OnChildParse(Transform child, int index) {
		switch(child.name) {
		case "Spinner":
			spinner = ClipUI.AddComponent<BedroomSafeSpinnerUI>(child);
			// The spinner has 12 areas, and its first target comes from the counter, which is 0 at
			// parse time.
			spinner.totalAreas = 12;
			spinner.correctArea = CORRECT_AREAS[correctAnswersCount];
			return ChildrenParseResult.CONTINUE;
			
		case "EnterButton":
			enterButton = ClipUI.AddComponent<ButtonUI>(child);
			enterButton.clickCallback = EnterBtnClicked;
			return ChildrenParseResult.CONTINUE;
			
		default:
			return base.OnChildParse(child, index);
		}
	}
	
	void EnterBtnClicked () {
		if (isCorrect) {
			correctAnswersCount += 1;
			if (correctAnswersCount == CORRECT_AREAS.Length) {
				InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_5_BEDROOM_IODINE_HELP_PAPER);
				ClientDataVo.userData.UseItem(QuestItemType.LEVEL_5_BEDROOM_IODINE_HELP_PAPER);
				if (ClientDataVo.userData.HasItem(QuestItemType.LEVEL_5_BEDROOM_IODINE)) {
					InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_5_BEDROOM_IODINE);
					ClientDataVo.userData.UseItem(QuestItemType.LEVEL_5_BEDROOM_IODINE);
				}
				AllSpinnersCorrect();
				Completed();
			}
			// Wraps the counter to 0 after a full sequence so the next line stays in range; e.g. 4
			// % 4 = 0.
			correctAnswersCount %= CORRECT_AREAS.Length;
		} else {
			correctAnswersCount = 0;
		}
		spinner.correctArea = CORRECT_AREAS[correctAnswersCount];
	}
	
	protected virtual bool isCorrect {
		get {
			return spinner.isCorrect;
		}
	}

	protected virtual void AllSpinnersCorrect () {}
}
