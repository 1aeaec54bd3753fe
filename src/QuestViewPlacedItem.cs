/*
 * Controls the visibility of a placed item in an interactive view, using one or more
 * QuestViewPlacedItem components on the same object. The component set up with InitMainItem also
 * initializes its siblings. CheckPlacedItem shows the item only when every sibling's item and step
 * conditions hold, or, with removeOnComplete, only while they do not.
 */
using UnityEngine;

public class QuestViewPlacedItem : ClipUI {

	public QuestItemType itemType = QuestItemType.NONE;
	public bool itemUseCoundition = true;
	public QuestStep questType;
	public bool removeOnComplete;

	private QuestViewPlacedItem[] otherViewContitions;
	private InteractibleActivator interactible;
	public void InitMainItem(InteractiveView parentView) {
		interactible = new InteractibleActivator(parentView);
		Init();
		otherViewContitions = GetComponents<QuestViewPlacedItem>();
		if (otherViewContitions != null) {
			for (var i = 0; i < otherViewContitions.Length; i++) {
				if (otherViewContitions[i] != this) {
					otherViewContitions[i].Init();
				}
			}
		}
		ParseChildrens(transform, GetInteractiveCheldrens);
	}

	void GetInteractiveCheldrens(Transform child) {
		interactible.GetInteractibles(child);
	}

	public bool isConditionComplete {
		get {
			bool checkCondition = true;
			if (itemType != QuestItemType.NONE) {
				// With itemUseCoundition the item must have been used; otherwise holding it also
				// counts.
				if (itemUseCoundition) {
					checkCondition &= ClientDataVo.userData.HasUsedItem(itemType);
				} else {
					checkCondition &= ClientDataVo.userData.HasItem(itemType) || ClientDataVo.userData.HasUsedItem(itemType);
				}
			}
			if (checkCondition && questType != QuestStep.NONE) {
				checkCondition &= ClientDataVo.userData.isQuestStepCompleted(questType);
			}
			return checkCondition;
		}
	}

	public void CheckPlacedItem() {
		bool checkCondition = isConditionComplete;
		// Skips the siblings once this component fails, since the result is already false.
		if (checkCondition && otherViewContitions != null) {
			for (var i = 0; i < otherViewContitions.Length; i++) {
				if (otherViewContitions[i] != this) {
					checkCondition &= otherViewContitions[i].isConditionComplete;
				}
			}
		}
		// Only this component's removeOnComplete decides whether the result is inverted.
		if (removeOnComplete) {
			checkCondition = !checkCondition;
		}
		visible = checkCondition;
		if (checkCondition) {
			interactible.UpdateStates();
		}
	}

	public void Deactivate() {
		visible = false;
	}

}
