/*
 * Evaluates one side of an equation. Children whose names contain "Number_" or "Sign_" are
 * collected in parse order, and each sign gets OnSignClick as its click callback. Every sign click
 * rebuilds an infix string that alternates numbers and signs, evaluates it with ExpressionSolver
 * and stores the result. It then notifies the owner through resultChangeCallback.
 */
using System;
using System.Collections.Generic;
using AK;
using UnityEngine;

public class MathPartResultUI : ClipUI
{
	public Action resultChangeCallback;

	private float _resultValue;
	private List<MathNumberUI> numbersList = new List<MathNumberUI>();
	private List<MathSighButtonUI> signsList = new List<MathSighButtonUI>();

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		if (child.name.Contains("Number_"))
		{
			numbersList.Add(AddComponent<MathNumberUI>(child));
			return ChildrenParseResult.CONTINUE;
		}
		else if (child.name.Contains("Sign_"))
		{
			MathSighButtonUI mathSighButton = AddComponent<MathSighButtonUI>(child);
			mathSighButton.clickCallback = OnSignClick;
			signsList.Add(mathSighButton);
			return ChildrenParseResult.CONTINUE;
		}

		return base.OnChildParse(child, index);
	}

	private void OnSignClick()
	{
		string expression = string.Empty;
		int signsCounter = 0;
		int numbersCounter = 0;

		// Even positions take numbers and odd positions take signs, e.g. 3 numbers and 2 signs
		// give "4+2*3". This needs exactly one more number than signs, in layout order.
		for (int i = 0; i < numbersList.Count + signsList.Count; i++)
		{
			if (i == 0 || i % 2 == 0)
			{
				expression += numbersList[numbersCounter].numberValue;
				numbersCounter++;
			}
			else
			{
				expression += signsList[signsCounter].signString;
				signsCounter++;
			}
		}

		ExpressionSolver expSolver = new ExpressionSolver();
		_resultValue = (float)expSolver.EvaluateExpression(expression);

		if (resultChangeCallback != null)
		{
			resultChangeCallback();
		}
	}

	public float resultValue { get { return _resultValue; } }

	public void Reset()
	{
		for (int i = 0; i < signsList.Count; i++)
		{
			signsList[i].Reset();
		}
	}

	public bool lockButtons {
		set {
			for (int i = 0; i < signsList.Count; i++)
			{
				// The lock flag is inverted into the sign buttons' enabled state, so locking
				// disables every sign.
				signsList[i].isEnabled = ! value;
			}
		}	
	}
}
