/*
 * Mirrors five book toggles into a saved string of '0' and '1' characters, one per toggle. On init
 * it restores the toggles from the saved string, and every toggle change rewrites it. Both paths
 * pass the string to CompareCode. On a match CompareCode locks the shelf and completes the quest
 * once, with a message.
 */
using UnityEngine;
using System;

public class BookShelfCodeObject : ClipUI
{
	public int interactiveMessage = 89;
	public ToggleUI[] bookToggles = new ToggleUI[5];
	
	private string defValue = "00000";
	
	protected override void OnInit ()
	{
		base.OnInit ();
		// The default has one '0' per toggle. The loop below indexes code[i], so the cached string
		// needs at least as many characters as bookToggles has entries.
		var code = ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_2_BOOK_CODE, defValue);
		for (var i = 0; i < bookToggles.Length; i++)
		{
			bookToggles[i].Init ();			
			bookToggles[i].value = (code[i] == '1');
			bookToggles[i].valueChangeCallback = new Action<bool>(OnBookMoved);
		}
		// Comparing right after restoring means a shelf solved in an earlier session comes back
		// already locked.
		CompareCode(code);
	}
	
	private void OnBookMoved(bool val)
	{
		// The string is rebuilt in toggle order, so index i always matches bookToggles[i], the
		// same mapping OnInit reads.
		string newCode = string.Empty;
		for (var i = 0; i < bookToggles.Length; i++)
		{
			if (bookToggles[i].value)
			{
				newCode += "1";
			}
			else 
			{
				newCode += "0";
			}
		}
		ClientDataVo.userData.WriteCachedParam(CachedParam.LEVEL_2_BOOK_CODE, newCode);
		CompareCode(newCode);
	}	
	
	private void CompareCode(string code)
	{
		string rightCode = "10011";
		if (rightCode == code)
		{
			for (var i = 0; i < bookToggles.Length; i++)
			{
				bookToggles[i].isEnabled = false;
			}
			// CompareCode runs on every init, so this guard keeps the quest completion and the
			// message to the first match only.
			if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK))
			{
				ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_2_BOOK_SHELF_TASK);
				InteractiveMessageUI.ShowMessage(Locale.GetProperty("interactive_message_" + interactiveMessage.ToString()));
			}
		}
	}
}
