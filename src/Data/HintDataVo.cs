/*
 * Holds one hint row: its price, its skip flag, the server URL of its video and the local path of
 * that video under persistentDataPath. SkipHint applies the hint's effect straight to the user
 * data. It completes the quest step, or picks up or uses the item, unless that was already done.
 * It then refreshes the hint UI and, if one is active, the interactive view's items and display.
 */
using System;
using System.IO;
using UnityEngine;

public class HintDataVo
{
	public readonly int hintId;
	public readonly int price;
	public readonly bool skip;
	public readonly string hintUrl;
	public readonly string fileName;

	private HintType type;
	private string key;

	public HintDataVo(HintType type, string key, int hintId, int price, string videoFile, bool skip) {
		this.type = type;
		this.key = key;
		this.hintId = hintId;
		this.price = price;
		this.skip = skip;
		hintUrl = OnlineRequest.SERVER_URL + "hints/" + videoFile;
		fileName = Path.Combine(Application.persistentDataPath, videoFile);
	}

	public bool isHintExist {
		get {
			return File.Exists(fileName);
		}
	}

	public void SkipHint() {
		UserDataVo user = ClientDataVo.userData;
		if (type == HintType.TASK_COMPLETE) {
			// Enum.Parse throws if the key names no QuestStep, and likewise below for
			// QuestItemType.
			QuestStep step = (QuestStep)Enum.Parse(typeof(QuestStep), key);
			if (!user.isQuestStepCompleted(step))
				user.QuestCompleted(step);
		} else {
			QuestItemType item = (QuestItemType)Enum.Parse(typeof(QuestItemType), key);
			if (type == HintType.ITEM_PICKUP && !user.HasItem(item) && !user.HasUsedItem(item)) {
				user.PickedItem(item);
				InventaryPanelUI.AddItem(item);
			} else if (type == HintType.ITEM_USE && !user.HasUsedItem(item)) {
				user.UseItem(item);
				InventaryPanelUI.RemoveItem(item);
			}
		}
		// The UI refresh runs whichever branch was taken, even when the user data was left
		// unchanged.
		HintUI.UpdateHint();
		InteractiveView view = InteractiveView.activeView;
		if (view != null) {
			view.CheckPlacedItems();
			view.CheckItemActivity();
			view.ShowCurrentView();
		}
	}
}
