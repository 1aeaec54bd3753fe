/*
 * A code lock whose buttons start on 8, 0 and 1 from defaultCode. A click on which each button
 * equals the matching digit of openCode succeeds, with no item consumed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCodeTaskUI : CodeButtonTaskUI
{
	private string openCode = "150";
	private string defaultCode = "801";
	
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
