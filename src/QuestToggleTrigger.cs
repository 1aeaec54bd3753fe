/*
 * Cycles a set of quest steps so that one is completed at a time. Each step's background is shown
 * only while that step is completed. A click removes the active step and completes the next,
 * wrapping at the end.
 */
using UnityEngine.UI;
using UnityEngine;
public class QuestToggleTrigger : MessageActivator {

	[System.Serializable]
	public class QuestToggleStep {
		public QuestStep step;
		public MonoBehaviour backgroundImage;
	}
	private int activeStepIndex = -1;
	public QuestToggleStep[] steps;

	protected override void OnInit() {
		base.OnInit();
		for (var i = 0; i < steps.Length; i++) {
			QuestToggleStep _step = steps[i];
			if (ClientDataVo.userData.isQuestStepCompleted(_step.step)) {
				// If several steps are already completed, the last one becomes active and the
				// earlier ones stay completed.
				activeStepIndex = i;
			}
			_step.backgroundImage.enabled = ClientDataVo.userData.isQuestStepCompleted(_step.step);
		}
		// When no step is completed, the first one is marked completed so that one step is always
		// active.
		if (activeStepIndex < 0) {
			activeStepIndex = 0;
			ClientDataVo.userData.QuestCompleted(steps[activeStepIndex].step);
			steps[activeStepIndex].backgroundImage.enabled = ClientDataVo.userData.isQuestStepCompleted(steps[activeStepIndex].step);
		}
	}

	public override void OnItemClick() {
		if (steps.Length > activeStepIndex) {
			QuestToggleStep _step = steps[activeStepIndex];
			ClientDataVo.userData.QuestRemoved(_step.step);
			_step.backgroundImage.enabled = ClientDataVo.userData.isQuestStepCompleted(_step.step);
			// With three steps, index 2 wraps to 0.
			activeStepIndex = (activeStepIndex + 1) % steps.Length;
			_step = steps[activeStepIndex];

			ClientDataVo.userData.QuestCompleted(_step.step);
			_step.backgroundImage.enabled = ClientDataVo.userData.isQuestStepCompleted(_step.step);
			HintUI.UpdateHint();
		}
	}


}
