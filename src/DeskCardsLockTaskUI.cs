/*
 * A code lock whose Reset puts every button on 0 from defaultCode. A click on which each button
 * equals the matching digit of openCode succeeds, and no item is consumed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeskCardsLockTaskUI : CodeButtonTaskUI
{
	private string openCode = "330";
	private string defaultCode = "000";
	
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

        return true;
	}
}
