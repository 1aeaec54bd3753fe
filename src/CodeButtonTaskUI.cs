/*
 * Base class for number-button locks. It builds the button array from the "Buttons" child and runs
 * the subclass check on every click; on success it locks the buttons and starts completion.
 * Subclasses supply Reset and GetResultStatus.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeButtonTaskUI : CommonTaskUI
{
	protected NumberButtonUI[] buttons;
	
	protected override void OnInit()
	{
		base.OnInit();
        Reset();
    }
	
	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch (child.name)
		{
		case "Buttons":
			// The array is sized to the child count first, so each parsed button can fill its own
			// slot.
			buttons = new NumberButtonUI[child.childCount];
			ParseChildrens(child, GetNumberButton);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}

	private void GetNumberButton(Transform child)
	{
		var button = AddComponent<NumberButtonUI>(child);
		button.clickCallback = OnButtonClick;
		// Button indexes are one-based, so the button with index 1 fills slot 0.
		buttons[button.index - 1] = button;
	}

	private void OnButtonClick()
	{
		if(GetResultStatus())
		{
			LockButtons(true);
			Completed();
		}
	}
	
	private void LockButtons(bool value)
	{
		if (buttons != null)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].isEnabled = !value;
			}
		}
	}
	
	protected virtual bool GetResultStatus()
	{
		return true;
	}
	
	protected virtual void Reset()
	{
		LockButtons(false);
	}
	
	protected override void TaskCompleted()
	{
		base.TaskCompleted();
		// Resetting after completion unlocks the buttons and restores the default values for the
		// next opening.
		Reset();
	}
}
