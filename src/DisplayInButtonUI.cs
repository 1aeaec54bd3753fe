/*
 * Input display of the wire puzzle: it holds a target sum, takes wires from output toggles into
 * its port slots, and colors itself by whether the connected toggles' values add up to that
 * target. WireTaskUI calls ConnectWire when the display is clicked while a toggle is selected,
 * DisconnectWire when a toggle is unplugged, and Reset when the task restarts. Each of these
 * recomputes the state.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DisplayInButtonUI : ButtonUI
{
	private ImageUI redBg;

	private Color greenColor;

	private Color redColor;

	private int _summValue;

	private int _resultValue;

	private int _index;

	private List<ConnectPortUI> connectPorts = new List<ConnectPortUI>();

	private List<DisplayOutToggleUI> connectedList = new List<DisplayOutToggleUI>();

	public Action<DisplayInButtonUI> displayClickCallback;

	protected override void OnInit()
	{
		base.OnInit();
		greenColor.r = 45f / 255f;
		greenColor.g = 245f / 255f;
		greenColor.b = 87f / 255f;
		greenColor.a = 255f;
		redColor.r = 1f;
		redColor.g = 88f / 255f;
		redColor.b = 82f / 255f;
		redColor.a = 255f;
		// The index is the second '_'-separated part of the object name, so "Display_2" gives 2
		// and a target of 37. A name without a numeric second part makes int.Parse throw, and
		// indices other than 1 to 3 leave the target at 0.
		_index = int.Parse(base.name.Split('_')[1]);
		if (index == 1)
		{
			summValue = 38;
		}
		else if (index == 2)
		{
			summValue = 37;
		}
		else if (index == 3)
		{
			summValue = 25;
		}
		UpdateState();
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch (child.name)
		{
		case "RedBg":
			redBg = ClipUI.AddComponent<ImageUI>(child);
			return ChildrenParseResult.CONTINUE;
		case "Connectors":
			ParseChildrens(child, ParseConnectors);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}

	private void ParseConnectors(Transform child)
	{
		connectPorts.Add(ClipUI.AddComponent<ConnectPortUI>(child));
	}

	protected override void OnButtonClick()
	{
		base.OnButtonClick();
		if (displayClickCallback != null)
		{
			displayClickCallback(this);
		}
	}

	public bool ConnectWire(DisplayOutToggleUI toggle)
	{
		// Capacity is the number of Connectors children. Once every port holds a toggle, the call
		// refuses and returns false.
		if (connectedList.Count >= connectPorts.Count)
		{
			return false;
		}
		for (int i = 0; i < connectPorts.Count; i++)
		{
			if (!connectPorts[i].isConnected)
			{
				connectPorts[i].ConnectWire(toggle.wire);
				toggle.Connect(index, connectPorts[i]);
				connectedList.Add(toggle);
				break;
			}
		}
		UpdateState();
		return true;
	}

	public void DisconnectWire(DisplayOutToggleUI toggle)
	{
		if (connectedList.Contains(toggle))
		{
			connectedList.Remove(toggle);
			UpdateState();
		}
	}

	public void Reset()
	{
		connectedList.Clear();
		for (int i = 0; i < connectPorts.Count; i++)
		{
			connectPorts[i].DisconnectWire();
		}
		UpdateState();
	}

	private void UpdateState()
	{
		_resultValue = 0;
		// The result is the plain sum of the connected toggles' numValue. For example, toggles
		// worth 11 and 2 give 13, which shows red against a target of 38.
		foreach (DisplayOutToggleUI connected in connectedList)
		{
			_resultValue += connected.numValue;
		}
		if (resultValue == summValue)
		{
			textLabel.color = greenColor;
			redBg.visible = false;
		}
		else
		{
			textLabel.color = redColor;
			redBg.visible = true;
		}
	}

	public int summValue
	{
		get
		{
			return _summValue;
		}
		set
		{
			_summValue = value;
			label = _summValue.ToString();
		}
	}

	public int resultValue
	{
		get
		{
			return _resultValue;
		}
	}

	public int index
	{
		get
		{
			return _index;
		}
	}

	public bool isDone
	{
		get
		{
			return _resultValue == _summValue;
		}
	}

	public override bool isEnabled
	{
		get
		{
			return base.isEnabled;
		}
		set
		{
			base.isEnabled = value;
			UpdateState();
		}
	}
}
