/*
 * A panel of toggles checked against a fixed pattern when the Done button is pressed. A wrong
 * pattern clears every toggle. A matching one disables the toggles and the button and starts
 * completion; TaskCompleted later clears the toggles and consumes the four paper scrap items.
 * OnOpen re-enables the controls for the next attempt.
 */
using UnityEngine;

public class DigitalCodeUI : CommonTaskUI
{
    /// <summary>
    /// Holds 24 toggles, one per character of accessCode. The Toggles child must supply indexes 1
    /// to 24.
    /// </summary>
    private IndexToggleUI[] codeToggles = new IndexToggleUI[24];
	private ButtonUI doneButton;

    private string accessCode = "101010001101001100011000";
	
	protected override void OnInit()
	{
		base.OnInit();
		// Every toggle starts switched off.
		Reset();
		doneButton.clickCallback = OnDoneClicked;
	}
	
	public override void Localize()
	{
		base.Localize();
		doneButton.label = Locale.quest_open_btn;
	}
	
	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name)
		{
		case "Toggles":
			ParseChildrens(child, GetToggleItem);
			return ChildrenParseResult.CONTINUE;
		case "DoneButton":
			doneButton = AddComponent<ButtonUI>(child);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
        for (int i = 0; i < codeToggles.Length; i++)
		{
			codeToggles[i].isEnabled = true;
		}
		doneButton.isEnabled = true;
	}
	
	private void GetToggleItem(Transform child)
	{
		var toggle = AddComponent<IndexToggleUI>(child);
        // Toggle indexes are one-based, so index 1 fills slot 0.
        codeToggles[toggle.index - 1] = toggle;
	}
	
	private void Reset()
	{
        for (int i = 0; i < codeToggles.Length; i++)
		{
			codeToggles[i].value = false;
		}
	}
	
	private void OnDoneClicked()
	{
        for (int i = 0; i < codeToggles.Length; i++)
        {
            // A '1' character means the toggle must be on, and any other character means off.
            // Character 0 pairs with the toggle whose index is 1.
            if (codeToggles[i].value != (accessCode[i] == '1'))
            {
                // A single mismatch clears the whole pattern, so the player starts over.
                Reset();
                return;
            }
        }
        for (int i = 0; i < codeToggles.Length; i++)
        {
            codeToggles[i].isEnabled = false;
        }
        Completed();
		// The Done button stays disabled until OnOpen enables it again.
		doneButton.isEnabled = false;
	}

    protected override void TaskCompleted()
    {
        base.TaskCompleted();
        // Clears the solved pattern so the panel opens blank next time, then consumes all four
        // scraps from both user data and the inventory panel.
        Reset();

        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_PAPER_SCRAP_1);
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_PAPER_SCRAP_1);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_PAPER_SCRAP_2);
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_PAPER_SCRAP_2);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_PAPER_SCRAP_3);
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_PAPER_SCRAP_3);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_PAPER_SCRAP_4);
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_PAPER_SCRAP_4);
    }
}
