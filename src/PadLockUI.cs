/*
 * Four-digit combination lock made from the SpinLockUI children CodeSpinner_1 to CodeSpinner_4,
 * stored by digit position. OnInit loads the starting code from a cached user parameter, with the
 * field value as fallback, and spins each wheel to its digit. After any spinner change, all digits
 * are compared against openVal; a full match disables the spinners and calls Completed.
 * TaskCompleted restores the starting code and consumes the patients' paper item.
 */
using UnityEngine;
using UnityEngine.UI;

public class PadLockUI : CommonTaskUI
{
	private SpinLockUI[] spinLocks = new SpinLockUI[4];
	
	private string initVal = "4290";
	private string openVal = "7428";

	protected override void OnInit()
	{
		base.OnInit();
		
		// The cached code must have at least four characters, because Reset reads one character
		// per spinner.
		initVal = ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_3_PAD_LOCK_CODE, initVal);
		Reset();

		for (int i = 0; i < spinLocks.Length; i++)
		{
			// Callbacks are hooked only after Reset, so setting the starting digits does not run
			// the open-code check.
			spinLocks[i].valueChangedCallback = OnSpinnerValueChanged;
		}
	}

	public override void Localize()
	{
		base.Localize();
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch(child.name)
		{
			case "CodeSpinner_1":
			{
				spinLocks[0] = AddComponent<SpinLockUI>(child);
				return ChildrenParseResult.CONTINUE;
			}

			case "CodeSpinner_2":
			{
				spinLocks[1] = AddComponent<SpinLockUI>(child);
				return ChildrenParseResult.CONTINUE;
			}

			case "CodeSpinner_3":
			{
				spinLocks[2] = AddComponent<SpinLockUI>(child);
				return ChildrenParseResult.CONTINUE;
			}

			case "CodeSpinner_4":
			{
				spinLocks[3] = AddComponent<SpinLockUI>(child);
				return ChildrenParseResult.CONTINUE;
			}
		}

		return base.OnChildParse(child, index);
	}

	private void OnSpinnerValueChanged()
	{
		for (int i = 0; i < spinLocks.Length; i++)
		{
			// Digit i of openVal belongs to spinner i; the first mismatch ends the check.
			if (spinLocks[i].currentValue != Utils.CharToNumber(openVal[i]))
			{
				return;
			}
		}

		for (int i = 0; i < spinLocks.Length; i++)
		{
			// Freezes each wheel so the solved code can't be spun away before completion runs.
			spinLocks[i].isEnabled = false;
		}
			
		Completed();
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	private void Reset()
	{
		for (int i = 0; i < spinLocks.Length; i++)
		{
			spinLocks[i].currentValue = Utils.CharToNumber(initVal[i]);
			spinLocks[i].isEnabled = true;
		}
	}
		
	protected override void TaskCompleted()
	{
		base.TaskCompleted();

		Reset();

		InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_3_PACIENTS_PAPER);
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_3_PACIENTS_PAPER);
	}
}
