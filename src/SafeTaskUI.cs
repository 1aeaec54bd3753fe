/*
 * A button lock whose answer is the safe code stored in user data rather than a constant. Reset
 * puts the buttons on 3, 8, 1 and 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class SafeTaskUI : CodeButtonTaskUI
{
	protected override void Reset()
	{
		base.Reset();
		
		if (buttons != null)
		{
			// Needs at least four buttons, since the first four slots are set directly.
			buttons[0].currentValue = 3;
			buttons[1].currentValue = 8;
			buttons[2].currentValue = 1;
			buttons[3].currentValue = 4;
		}
	}
	
	protected override bool GetResultStatus()
	{
        string code = ClientDataVo.userData.safeCode;

        // Each code character is turned into a string and parsed as a number, so '7' gives 7. Only
        // the first four characters are checked.
        if (buttons[0].currentValue == int.Parse(code[0] + string.Empty) 
                && buttons[1].currentValue == int.Parse(code[1] + string.Empty) 
                && buttons[2].currentValue == int.Parse(code[2] + string.Empty) 
                && buttons[3].currentValue == int.Parse(code[3] + string.Empty))
		{
			return true;
		}
		return false;
	}
}
