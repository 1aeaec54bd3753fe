/*
 * Code lock built on the spinner task: a row of number buttons is compared digit by digit with
 * openCode after every click, and a match locks the buttons and completes the task. Each open
 * resets the buttons to defaultCode and shows the cover while the required quest step is
 * incomplete. The missed circle appears once the lock item is used. The spinner check is
 * overridden to false, so turning spinners never completes this task.
 */
using UnityEngine.UI;

public class LatinLockTaskUI : SpinnerTaskUI {

	private string openCode = "0368";
	private string defaultCode = "0000";
	public Image missedCircle;
	public Image cover;
	public QuestStep requiredStep;

	protected NumberButtonUI[] buttons;
	
	protected override void OnInit() {
		base.OnInit();
		requireLock.itemUseCallback = updateMissedParts;
	}
	
	protected override void OnOpen () {
		base.OnOpen();
		cover.gameObject.SetActive(!ClientDataVo.userData.isQuestStepCompleted(requiredStep));
		Reset();
	}

	void updateMissedParts () {
		missedCircle.enabled = !requireLock.visible;
	}
	
	protected override ChildrenParseResult OnChildParse (UnityEngine.Transform child, int index) {
		switch(child.name)
		{
			case "Buttons":
				buttons = new NumberButtonUI[child.childCount];
				ParseChildrens(child, GetNumberButton);
				return ChildrenParseResult.CONTINUE;
			default:
				return base.OnChildParse (child, index);
		}
	}

	void GetNumberButton (UnityEngine.Transform child) {
		NumberButtonUI numberButton = ClipUI.AddComponent<NumberButtonUI>(child);
		numberButton.clickCallback = OnButtonClick;
		// Buttons are stored by their 1-based index, so each index must be unique and no larger
		// than the Buttons child count.
		buttons[numberButton.index-1] = numberButton;
	}

	void OnButtonClick() {
		if(GetResultStatus()) {
			LockButtons(true);
			Completed();
		}
	}
	
	void LockButtons(bool value) {
		if(buttons != null) for(int i=0; i<buttons.Length; i++) {
			buttons[i].isEnabled = !value;
		}
	}
	
	protected bool GetResultStatus() {
		for(int i=0; i<buttons.Length; i++) {
			// Button i is checked against character i of openCode, so there can be no more buttons
			// than code characters.
			if(buttons[i].currentValue != Utils.CharToNumber(openCode[i])) return false;
		}
		return true;
	}
	
	protected void Reset() {
		LockButtons(false);
		if(buttons != null) for(int i=0; i<buttons.Length; i++) {
			buttons[i].currentValue = Utils.CharToNumber(defaultCode[i]);
		}
	}
	
	/// <summary>
	/// Completion puts the buttons back to defaultCode and re-enables them before consuming the
	/// last lock paper.
	/// </summary>
	protected override void TaskCompleted () {
		base.TaskCompleted();
		Reset();
		InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_8_LAST_LOCK_PAPER);
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_8_LAST_LOCK_PAPER);
	}
	
	protected override void SpinnerSettings () {
		spinners[0].totalAreas = 13; spinners[0].correctArea = 0;
	}

	protected override bool isCorrect {
		get {
			return false;
		}
	}
}
