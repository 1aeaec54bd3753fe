/*
 * A code lock whose buttons mix letters and digits, shown beside emblem images for the required
 * items already used. Each opening redraws the emblems and resets the buttons, and using a
 * required item redraws them too. A click on which every button matches openCode consumes the
 * LEVEL_8_CABIN_MAP item and succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmblemLockTaskUI : CodeButtonTaskUI
{
    private string openCode = "D2A5D5G5D8";
    private string defaultCode = "A0A0A0A0A0";

    public Image[] missedEmblems;

    protected override void OnInit()
    {
        base.OnInit();
        // Using an item on the require screen immediately shows its emblem.
        requireLock.itemUseCallback = updateMissedParts;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        updateMissedParts();
        Reset();
    }

    private void updateMissedParts()
    {
        // Required items and emblem images are paired by index, and the loop stops at the shorter
        // array.
        for (int i = 0; i < requireLock.requireItems.Length && i < missedEmblems.Length; i++)
        {
            missedEmblems[i].enabled = ClientDataVo.userData.HasUsedItem(requireLock.requireItems[i]);
        }
    }

    protected override void Reset()
    {
        base.Reset();

        if (buttons != null)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                // A button flagged asciiNumbers stores the raw character code, so 'A' is stored as
                // 65; other buttons store the digit value, so '0' is stored as 0.
                if (buttons[i].asciiNumbers)
                {
                    buttons[i].currentValue = defaultCode[i];
                }
                else
                {
                    buttons[i].currentValue = Utils.CharToNumber(defaultCode[i]);
                }
            }
        }
    }

    protected override bool GetResultStatus()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each button is compared in the same form that Reset gave it, either as a character
            // code or as a digit.
            if (buttons[i].currentValue != (buttons[i].asciiNumbers ? openCode[i] : Utils.CharToNumber(openCode[i])))
            {
                return false;
            }
        }
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_8_CABIN_MAP);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_8_CABIN_MAP);

        return true;
    }
}
