/*
 * One of two toggles whose states are stored as a two-character code. Turning a toggle on disables
 * it, and once both are on the level 2 quest step is completed.
 */
using UnityEngine;

class SecretToggleUI : ToggleUI
{
	private int _index;

	private string defValue = "00";

	protected override void OnInit ()
	{
		base.OnInit ();

		// The index comes from the part of the object name after the first underscore, so Toggle_1
		// gives 1.
		_index = int.Parse(name.Split("_"[0])[1]);

		string code = ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_2_SECRET_TOGGLES_CODE, defValue);
		value = (code[index] == '1');
		OnValueChanged(value);
	}
	
	public int index
	{
		get 
		{
			return _index;
		}
	}
	
	protected override void OnValueChanged(bool newVal)
	{
		base.OnValueChanged (newVal);
		if (value)
		{
			isEnabled = false;
		}
		
		if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK))
		{
			string code = ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_2_SECRET_TOGGLES_CODE, defValue);
			
			string codeStr = string.Empty;
			
			// Rebuilds the code, writing 1 for this toggle when it is switched on and otherwise
			// keeping the stored character.
			for (int i = 0; i < 2; i ++)
			{
				if (i == index && newVal)
				{
					codeStr += "1";
				}
				else
				{
					codeStr += code[i].ToString();
				}
			}
			
			if (codeStr == "11")
			{
				ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_2_SECRET_TOOGLE_TASK);
				HintUI.UpdateHint();
			}
			
			ClientDataVo.userData.WriteCachedParam(CachedParam.LEVEL_2_SECRET_TOGGLES_CODE, codeStr);
		}
	}
	
}
