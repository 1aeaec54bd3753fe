using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The target where a specific inventory item gets used. Its image reflects the used state, or the
/// reverse when `RemoveOnComplete` is set. A click with the matching item selected consumes it. Any
/// other click is passed on to a click handler already attached to the same area, or, while the
/// item is still unused, to the base `MessageActivator` click.
/// </summary>
public class QuestPlacedItem : MessageActivator
{
	public QuestItemType itemType;
	public bool RemoveOnComplete = false;
	Image itemImage;
    public Transform clickArea;
    Action otherClickHandler;
	public AudioClip useSound;

	protected override void OnInit ()
	{
		base.OnInit ();
		itemImage = GetComponent<Image>();
		CheckPlacedItem();
	}
	
	public virtual void CheckPlacedItem()
	{
		// RemoveOnComplete true shows the image until the item is used; false shows it only
		// afterwards.
		if (itemImage != null)
		{
			if (RemoveOnComplete)
			{
				itemImage.enabled = !ClientDataVo.userData.HasUsedItem(itemType);

			}
			else
			{
				itemImage.enabled = ClientDataVo.userData.HasUsedItem(itemType);
			}
		}
	}

    protected override void AttachClickListener()
    {
        if (clickArea == null)
        {
            clickArea = transform;
        }

        // When another component already owns the listener on this area, its callback is kept and
        // called for non-matching clicks, so two behaviours can share one click area.
        clickListener = clickArea.GetComponent<ClickListener>();
        if (clickListener != null)
        {
            otherClickHandler = clickListener.clickCallback;
        }
        else
        {
            clickListener = AddComponent<ClickListener>(clickArea);
        }

        clickListener.clickCallback = OnItemClick;
    }
	
	public override void OnItemClick ()
	{
		InventaryItemUI item = InventaryPanelUI.GetSelectedItem();
		if (item != null)
		{
			if (item.type == itemType)
			{
				ClientDataVo.userData.UseItem(itemType);
				InventaryPanelUI.RemoveItem(itemType);
				if (itemImage != null)
				{
					if (RemoveOnComplete)
					{
						itemImage.enabled = false;
					}
					else
					{
						itemImage.enabled = true;
					}
				}
				HintUI.UpdateHint();
			    
                if (useSound != null)
				    AudioManager.PlaySound(useSound);
				
				return;
			}

            // A wrong selection is cleared only when no other handler exists, so the chained
            // handler still sees the selected item.
            if (otherClickHandler == null)
                item.isSelected = false;
		}

        if (otherClickHandler != null)
        {
            otherClickHandler();
            return;
        }

		// Once the item has been used, a plain click does nothing.
		if (!ClientDataVo.userData.HasUsedItem(itemType))
		{
			base.OnItemClick();
		}
	}
}
