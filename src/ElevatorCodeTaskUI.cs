/*
 * A code lock whose buttons start on the digits of defaultCode rather than zero. A click on which
 * every button matches openCode consumes the LEVEL_3_SAFE_CODE_PAPER item and succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElevatorCodeTaskUI : CodeButtonTaskUI
{
	private string openCode = "7049";
	private string defaultCode = "1715";
	
	protected override void Reset()
	{
		base.Reset();
		
		if (buttons != null)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
                // The buttons start on non-zero values; for example, the first button shows 1.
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
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_3_SAFE_CODE_PAPER);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_3_SAFE_CODE_PAPER);

        return true;
	}
}
