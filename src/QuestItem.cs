/*
 * A pickable scene item that is shown only while the player neither holds nor has used its
 * `itemType`. A click records the pickup, hides the object, adds the item to the inventory, plays
 * the sound and notifies statistics and the tutorial, then refreshes hints and the placed items in
 * the active view.
 */
using UnityEngine;

public class QuestItem : ClipUI
{
	public AudioClip pickupSound;
	public QuestItemType itemType;
	public ImageUI clickArea;
	private ClickListener clickListener;
	TutorialTipPosition tip;
	protected override void OnInit ()
	{
		base.OnInit();
		// With no clickArea set, the whole object receives clicks.
		if (clickArea == null)
		{
			clickListener = AddComponent<ClickListener>(gameObject);
		}
		else
		{
			clickListener = AddComponent<ClickListener>(clickArea.gameObject);
		}
		clickListener.clickCallback = OnItemClick;
		CheckItemActivity();

		tip = GetComponent<TutorialTipPosition>();	
		if(tip != null)
			TutorialManager.AddTip(tip);

	}

	public virtual void CheckItemActivity()
	{
		visible = !ClientDataVo.userData.HasItem(itemType) && !ClientDataVo.userData.HasUsedItem(itemType);
	}

	public virtual void OnItemClick()
	{
		// Repeats the visibility test, so a click on an item already held or used does nothing.
		if (!ClientDataVo.userData.HasItem(itemType) && !ClientDataVo.userData.HasUsedItem(itemType))
		{
			ClientDataVo.userData.PickedItem(itemType);

			gameObject.SetActive(false);
			InventaryPanelUI.AddItem(itemType);

			if (pickupSound != null)
				AudioManager.PlaySound(pickupSound);

			MobileHandler.SendStatisticEvent("Item", "Pick", itemType.ToString());
			TutorialManager.ItemPicked(GetComponent<TutorialTipPosition>());
		    HintUI.UpdateHint();
            InteractiveView.activeView.CheckPlacedItems();
		}
	}
}
