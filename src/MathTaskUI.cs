/*
 * Compares two expression halves found as the LeftPart and RightPart children. Each half reports a
 * new result through OnPartValueChanged. When both sides are equal, their signs are locked and the
 * task completes. TaskCompleted then resets the signs and unlocks them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MathTaskUI : CommonTaskUI
{
	private MathPartResultUI leftPart;
	private MathPartResultUI rightPart;

	protected override void OnInit()
	{
		base.OnInit();

		// Both halves must already have been found by OnChildParse, otherwise these assignments
		// hit null fields.
		leftPart.resultChangeCallback = OnPartValueChanged;
		rightPart.resultChangeCallback = OnPartValueChanged;
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch (child.name)
		{
			case "LeftPart":
			{
				leftPart = AddComponent<MathPartResultUI>(child);
				return ChildrenParseResult.CONTINUE;
			}

			case "RightPart":
			{
				rightPart = AddComponent<MathPartResultUI>(child);
				return ChildrenParseResult.CONTINUE;
			}
		}

		return base.OnChildParse(child, index);
	}

	private void OnPartValueChanged()
	{
		// This is an exact float comparison, so both evaluated results must be identical.
		if (leftPart.resultValue == rightPart.resultValue)
		{
			leftPart.lockButtons = true;
			rightPart.lockButtons = true;
			Completed();
		}
	}

	protected override void TaskCompleted()
	{
		Reset();
		leftPart.lockButtons = false;
		rightPart.lockButtons = false;
	}

	public void Reset()
	{
		leftPart.Reset();
		rightPart.Reset();
	}
}
