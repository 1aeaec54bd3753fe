/*
 * Drives a clickable scene object whose behaviour comes from one or more QuestTrigger components
 * on the same object. Only the component set up by InitMainTrigger listens for clicks. On a click
 * it asks each sibling in turn to act: use a required item, open a quest task, or clear a switch
 * step. After a delay it recomputes visibility from all siblings' combined conditions, hands out
 * unlock items and refreshes the parent view.
 */
using System.Collections;
using UnityEngine;
public class QuestTrigger : MessageActivator {

	public bool showQuestOnItemUse;
	public AudioClip stepUnlockSound;
	public AudioClip itemUnlockSound;
	public QuestItemType requireItem = QuestItemType.NONE;
	public QuestStep step;
	public QuestStep switchStep;
	public bool removeOnComplete = true;
	public QuestItemType[] unlockItems;
	public int messageOnCompletePart = -1;
	public int startDelay;

	private QuestTrigger[] otherTriggers;
	private InteractibleActivator interactible;

	private InteractiveView parentView;
	public void InitMainTrigger(InteractiveView parentView) {
		interactible = new InteractibleActivator(parentView);
		Init();
		this.parentView = parentView;
		ParseChildrens(transform, GetInteractiveCheldrens);
		// Includes this component itself, since GetComponents returns every QuestTrigger on the
		// object.
		otherTriggers = GetComponents<QuestTrigger>();
		// Calls the base method directly because this class's own override is empty, so sibling
		// components never attach listeners.
		base.AttachClickListener();
	}

	void GetInteractiveCheldrens(Transform child) {
		interactible.GetInteractibles(child);
	}

	protected override void AttachClickListener() {
	}

	/// <summary>
	/// True only when each set condition holds: the required item is used, the step is completed
	/// and the switch step is completed. Parts set to NONE are skipped.
	/// </summary>
	public bool isConditionComplete {
		get {
			bool value = true;
			if (requireItem != QuestItemType.NONE) {
				value &= ClientDataVo.userData.HasUsedItem(requireItem);
			}
			if (value && step != QuestStep.NONE) {
				value &= ClientDataVo.userData.isQuestStepCompleted(step);
			}
			if (value && switchStep != QuestStep.NONE) {
				value &= ClientDataVo.userData.isQuestStepCompleted(switchStep);
			}

			return value;
		}
	}
	public void CheckActivity() {
		bool checkCondition = isConditionComplete;
		if (otherTriggers != null) {
			for (var i = 0; i < otherTriggers.Length; i++) {
				if (otherTriggers[i] != this) {
					checkCondition &= otherTriggers[i].isConditionComplete;
				}
			}
		}
		if (checkCondition && unlockItems != null && unlockItems.Length > 0) {
			for (var i = 0; i < unlockItems.Length; i++) {
				// Each unlock item is given once and skipped if it is already held or used.
				if (!ClientDataVo.userData.HasUsedItem(unlockItems[i]) && !ClientDataVo.userData.HasItem(unlockItems[i])) {
					ClientDataVo.userData.PickedItem(unlockItems[i]);
					InventaryPanelUI.AddItem(unlockItems[i]);
					HintUI.UpdateHint();
				}
			}
		}
		if (removeOnComplete) {
			// With removeOnComplete, the object shows while the conditions are unmet. A set
			// switchStep keeps it visible either way.
			checkCondition = !checkCondition;
		}
		visible = checkCondition || switchStep!= QuestStep.NONE;
		if (checkCondition) {
			interactible.UpdateStates();
		}
			
	}

	private bool CheckCurrentCondition() {
		bool value = true;
		bool result = false;
		// An unused required item is checked first. With showQuestOnItemUse, the item result is
		// kept and the step checks still run. Otherwise item use alone decides the result and the
		// steps are not examined.
		if (requireItem != QuestItemType.NONE && !ClientDataVo.userData.HasUsedItem(requireItem)) {
			if (showQuestOnItemUse) {
				result |= QuestTaskUI.instance.CheckItemToOpen(requireItem);
				if (result && itemUnlockSound != null) {
					AudioManager.PlaySound(itemUnlockSound, false, 1f);
				}
			}
			else {
				if (QuestTaskUI.instance.CheckItemToOpen(requireItem)) {
					UpdateTriggerState();
					if (itemUnlockSound != null) {
						AudioManager.PlaySound(itemUnlockSound, false, 1f);
					}
					return true;
				}
				return false;
			}
		}
		if (step != QuestStep.NONE && !ClientDataVo.userData.isQuestStepCompleted(step)) {
			QuestTaskUI.instance.ShowTask(step, null, CheckTaskConditionComplete);
			// value is always true, so opening a task always makes the result true.
			result |= value;
		}
		if (switchStep != QuestStep.NONE) {
			if (!ClientDataVo.userData.isQuestStepCompleted(switchStep)) {
				QuestTaskUI.instance.ShowTask(switchStep, null, CheckTaskConditionComplete);
				result |= value;
			}
			else {
				// An already completed switch step is cleared, so repeated clicks toggle it.
				ClientDataVo.userData.QuestRemoved(switchStep);
				result |= value;
			}
		}
		return result;
	}


	private void CheckTaskConditionComplete() {
		if (ClientDataVo.userData.isQuestStepCompleted(step) || ClientDataVo.userData.isQuestStepCompleted(switchStep)) {
			if (stepUnlockSound != null) {
				AudioManager.PlaySound(stepUnlockSound, false, 1f);
			}
		}
		UpdateTriggerState();
	}
	private void UpdateTriggerState()  {
		StartCoroutine(delayedUpdateTriggerState());
	}
	void UpdateParent() {
		if (parentView != null) {
			parentView.CheckPlacedItems();
			parentView.CheckItemActivity();
		}
	}

	void CheckAllConditions() {
		MessageActivator messageTrigger = null;
		for (int i = 0; i < otherTriggers.Length; i++) {
			// Siblings are tried in component order and the first that acts wins. Its
			// messageOnCompletePart is shown and no later sibling is tried.
			if (otherTriggers[i].CheckCurrentCondition()) {
				ShowMessageByType(otherTriggers[i].messageOnCompletePart);
				UpdateTriggerState();
				return;
			} else if(!otherTriggers[i].isConditionComplete && messageTrigger == null) {
				// If no sibling acts, the message shown comes from the first sibling whose own
				// conditions are unmet.
				messageTrigger = otherTriggers[i];
			}
		}
		if (messageTrigger != null) {
			messageTrigger.ShowMessage();
		}
		InventaryPanelUI.UnselectItems();
	}
	public override void OnItemClick() {
		CheckAllConditions();
	}

	IEnumerator delayedUpdateTriggerState() {
		// startDelay is a whole number of seconds to wait before the refresh.
		yield return new WaitForSeconds(startDelay);
		CheckActivity();
		UpdateParent();
	}
}
