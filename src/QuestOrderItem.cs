/*
 * A slot that accepts one item out of `acceptItems`, reusing the inherited `itemType` field to
 * hold whatever item is placed there, or NONE when empty. The placed type is stored as an integer
 * string in the cached parameter `resultStoreValue` and restored on init. Once `resultStep` is
 * completed, the slot is locked to `requireItem` and ignores clicks. Placing `requireItem`
 * notifies `QuestTaskUI`; any other unhandled click shows the `messageType` message.
 */
using UnityEngine;
using System;
public class QuestOrderItem : QuestItem
{
    public QuestItemType requireItem;
    
	public int messageType = -1;
    public QuestItemType[] acceptItems;
    
    public QuestStep resultStep;
    public CachedParam resultStoreValue;
    string cachedPlacedItem = "-1";
	
	IndexImageListUI itemImages;
	
	bool _isCompleted;
	
	protected override void OnInit ()
	{
		// base.OnInit calls the overridden CheckItemActivity while itemImages is still null, which
		// is why UpdateImage checks for null.
		base.OnInit();

        itemImages = AddComponent<IndexImageListUI>(transform);

        // "-1" is passed as the default when no value is stored; int.Parse throws on a non-numeric
        // cached string.
        cachedPlacedItem = ClientDataVo.userData.GetCachedParam(resultStoreValue, cachedPlacedItem);
		itemType = ItemTypeFromCache();
		UpdateInitState();
	}
	
	void UpdateImage()
	{
		if (itemImages != null)
		    itemImages.Show((int)itemType);
		
	}
	
	public override void OnItemClick ()
	{
		if (!_isCompleted)
		{
			InventaryItemUI item = InventaryPanelUI.GetSelectedItem();
			if (item == null)
			{
				// With nothing selected, a filled slot returns its item to the inventory and
				// becomes empty again.
				if (itemType != QuestItemType.NONE)
				{
					ClientDataVo.userData.UnUseItem(itemType);
					ClientDataVo.userData.PickedItem(itemType);
					InventaryPanelUI.AddItem(itemType);
					itemType = QuestItemType.NONE;
					SaveState();
					return;
				}
			}
			else
			{
				// The slot accepts an item only when it is empty; a full slot or a type outside
				// acceptItems clears the selection and falls through to the message.
				if (itemType == QuestItemType.NONE 
				    && Array.Exists(acceptItems, (QuestItemType acceptItem) => acceptItem == item.type))
				{
					itemType = item.type;
					ClientDataVo.userData.UseItem(item.type);
					InventaryPanelUI.RemoveItem(item.type);
					SaveState();
					if (itemType == requireItem)
					{
						QuestTaskUI.instance.UpdateOrderStatus(this);
					}
					return;
				}
				else
				{
					InventaryPanelUI.UnselectItems();
				}
			}
			ShowMessageByType(messageType);	
		}
	}
	
	void SaveState()
	{
        ClientDataVo.userData.WriteCachedParam(resultStoreValue, CacheFromItemType());
		UpdateImage();
		HintUI.UpdateHint();
	}
	
	public void UpdateInitState()
	{
		if (ClientDataVo.userData.isQuestStepCompleted(resultStep))
		{
			_isCompleted = true;
			itemType = requireItem;
		}
		
		UpdateImage();

	}
	
	QuestItemType ItemTypeFromCache()
	{
		return (QuestItemType)int.Parse(cachedPlacedItem);
	}
	
	string CacheFromItemType()
	{
		return ((int)itemType).ToString();
	}

    public override void CheckItemActivity()
    {
        if (!_isCompleted)
        {
            UpdateInitState();
        }
    }

	public bool isCompleted{
		get{
			return _isCompleted;
		}
	}
	
	protected void ShowMessageByType(int type)
	{
		// Negative types, including the default -1, show nothing; type 2 reads the locale key
		// "interactive_message_2".
		if (type >= 0)
		{
			string key = "interactive_message_" + type;
			string message = Locale.GetProperty(key);
			InteractiveMessageUI.ShowMessage(message, 3);
		}
	}
}
