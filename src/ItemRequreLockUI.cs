/*
 * An image that blocks a spot until the listed quest items are used on it. A click compares the
 * inventory's selected item with requireItems, optionally enforcing their list order. A match is
 * reported to the quest task, and the image hides once every required item is recorded as used.
 * While still visible, each click shows a localized deny message.
 */
using System;
using UnityEngine;

public class ItemRequreLockUI : ImageUI
{
    public QuestItemType[] requireItems;
    public int denyMessage;
    private ClickListener clickListener;
    public Action itemUseCallback;
    public bool followSequence;

    protected override void OnInit()
    {
        base.OnInit();

        clickListener = AddComponent<ClickListener>(transform);
        clickListener.clickCallback = OnScreenClick;
    }

    private void OnScreenClick()
    {
        var item = InventaryPanelUI.GetSelectedItem();

        // requireItems must not be null, since Array.Exists throws on a null array.
        if (item != null && Array.Exists(requireItems, i => i == item.type) && checkSequence(item.type))
        {
            QuestTaskUI.instance.ItemUsed(item.type);
            UpdateScreen();
        }

        // This also runs after a successful use, so the deny message still shows unless that use
        // made the image hidden.
        if (visible) ShowMessage();
    }

    /// <summary>
    /// With followSequence on, only the first item in requireItems not yet used passes. For {A, B}
    /// with A already used, only B is accepted. Once all are used, nothing is accepted.
    /// </summary>
    private bool checkSequence(QuestItemType type)
    {
        if(!followSequence) return true;

        for (int i = 0; i < requireItems.Length; ++i )
        {
            if (!ClientDataVo.userData.HasUsedItem(requireItems[i])) return requireItems[i] == type;
        }

        return false;
    }

    protected void ShowMessage()
    {
        // A negative denyMessage turns the message off; otherwise the locale key is
        // "interactive_message_" followed by the number.
        if (denyMessage >= 0)
        {
            var key = "interactive_message_" + denyMessage.ToString();
            var message = Locale.GetProperty(key);

            InteractiveMessageUI.ShowMessage(message);
        }
    }

    public void UpdateScreen()
    {
        bool allItemsUsed = true;

        for (int i = 0; i < requireItems.Length; ++i )
        {
            if (!ClientDataVo.userData.HasUsedItem(requireItems[i]))
            {
                allItemsUsed = false;
                break;
            }
        }

        // The image stays visible while any required item is unused. The callback fires on every
        // update, hidden or not.
        this.visible = !allItemsUsed;

        if(itemUseCallback != null) itemUseCallback();
    }
}
