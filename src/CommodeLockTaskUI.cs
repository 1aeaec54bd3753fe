/*
 * A code lock that sets its buttons from defaultCode on Reset. A click on which every button
 * equals the matching digit of openCode consumes the LEVEL_6_PERSISTENCE item and succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommodeLockTaskUI : CodeButtonTaskUI
{
	private string openCode = "424389";
    private string defaultCode = "000000";

    protected override void Reset()
    {
        base.Reset();

        if (buttons != null)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].currentValue = Utils.CharToNumber(defaultCode[i]);
            }
        }
    }

    protected override bool GetResultStatus()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
            if (buttons[i].currentValue != Utils.CharToNumber(openCode[i]))
            {
                return false;
            }
        }

        // The item is taken only after all digits match, because an early mismatch returns false
        // before this point.
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_6_PERSISTENCE);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_6_PERSISTENCE);

        return true;
	}
}
