/*
 * Switchboard puzzle of 12-area spinners, each aimed at the CORRECT_AREAS entry for its 1-based
 * index. After every spin it recomputes four lights and writes them to a cached user parameter as
 * a string of 0s and 1s. Each light is on when all spinners in its switchboardLightSpinners group
 * are correct. The task completes, consuming the switchboard paper, only when every spinner is
 * correct and the jerrycan item was used as of the last open.
 */
using UnityEngine;

public class PowerGeneratorTaskUI : CommonTaskUI {

	protected PowerGeneratorSpinnerUI[] spinners;
	private int[] CORRECT_AREAS = {8, 6, 7, 10};
	private int[][] switchboardLightSpinners = {
		new int[] {0, 2, 3},
		new int[] {2, 3},
		new int[] {0, 1},
		new int[] {1, 3}
	};
	private bool allStepsCompleted;
	
	protected override void OnInit() {
		base.OnInit();
		SpinnerSettings();
		TaskCompleted();
	}

	protected override void OnOpen () {
		base.OnOpen();
		// Read only on open, so using the jerrycan while the panel is open has no effect until it
		// is reopened.
		allStepsCompleted = ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_BARRELS_JERRYCAN);
	}

	protected virtual void SpinnerSettings () {}

	protected override ChildrenParseResult OnChildParse (Transform child, int index) {
		switch(child.name)
		{
			case "Spinners":
				spinners = new PowerGeneratorSpinnerUI[child.transform.childCount];
				ParseChildrens(child, ParseSpinners);
				return ChildrenParseResult.CONTINUE;
			default:
				return base.OnChildParse (child, index);
		}
	}

	void ParseSpinners(Transform child) {
		PowerGeneratorSpinnerUI spinner = ClipUI.AddComponent<PowerGeneratorSpinnerUI>(child);
		spinner.spinCompleteCallback = SpinnerRotated;
		spinner.totalAreas = 12;
		// spinner.index must fall in 1 to 4 to index CORRECT_AREAS and the spinners array.
		spinner.correctArea = CORRECT_AREAS[spinner.index-1];
		spinners[spinner.index-1] = spinner;
	}

	void SpinnerRotated() {
		if (allStepsCompleted && isCorrect) {
			InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_5_SWITCHBOARD_PAPER);
			ClientDataVo.userData.UseItem(QuestItemType.LEVEL_5_SWITCHBOARD_PAPER);
			AllSpinnersCorrect();
			Completed();
		}
		updateSwitchboardLights();
	}

	void updateSwitchboardLights () {
		// Example: with only spinners 0 and 1 correct, just group 2 {0, 1} is satisfied, giving
		// "0010".
		string data = "0000";
		for (int i = 0; i < data.ToCharArray().Length; i++) {
			if (checkSwitchboardLight(i)) {
				char[] chars = data.ToCharArray();
				chars[i] = '1';
				data = new string(chars);
			}
		}
		ClientDataVo.userData.WriteCachedParam(CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS, data);
	}

	bool checkSwitchboardLight(int index) {
		for(int i = 0; i < switchboardLightSpinners[index].Length; ++i) {
			if(!spinners[switchboardLightSpinners[index][i]].isCorrect) return false;
		}
		return true;
	}
	
	protected virtual bool isCorrect {
		get {
			for(int i=0;i<spinners.Length;i++) {
				if(!spinners[i].isCorrect) return false;
			}
			return true;
		}
	}

	protected virtual void AllSpinnersCorrect () {}
}
