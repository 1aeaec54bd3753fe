/*
 * Output toggle of the wire puzzle that carries a fixed number chosen by the index in its object
 * name. The player selects it, then clicks an input display to plug its wire in. While plugged in
 * it shows green. Clicking it again unplugs the wire and tells its owner through onTogglePress, so
 * the display drops it from its sum.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DisplayOutToggleUI : ToggleUI
{
	private bool connected;

	private ImageUI redBg;

	private Color greenColor;

	private Color redColor;

	private int _numValue;

	public WireUI wire;

	private int _index;

	private ButtonUI button;

	public Action<DisplayOutToggleUI> onTogglePress;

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
		connected = false;
		_index = int.Parse(base.name.Split('_')[1]);
		value = false;
		// A ButtonUI on the same transform supplies the click used to unplug, while the toggle's
		// own value carries the selection.
		button = ClipUI.AddComponent<ButtonUI>(base.transform);
		button.clickCallback = OnToggleClick;
		SetValue();
		UpdateStates();
	}

	private void SetValue()
	{
		switch (index)
		{
		case 1:
			numValue = 11;
			break;
		case 2:
			numValue = 2;
			break;
		case 3:
			numValue = 19;
			break;
		case 4:
			numValue = 23;
			break;
		case 5:
			numValue = 13;
			break;
		case 6:
			numValue = 1;
			break;
		case 7:
			numValue = 7;
			break;
		case 8:
			numValue = 17;
			break;
		case 9:
			numValue = 7;
			break;
		}
	}

	private void OnToggleClick()
	{
		// Clicks on an unplugged toggle do nothing here; only a plugged, enabled toggle is
		// unplugged.
		if (isEnabled && connected)
		{
			Disconnect();
			if (onTogglePress != null)
			{
				onTogglePress(this);
			}
		}
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		if (child.name == "RedBg")
		{
			redBg = ClipUI.AddComponent<ImageUI>(child);
			return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

	public bool isConnected
	{
		get
		{
			return connected;
		}
	}

	public void Connect(int displayIndex, ConnectPortUI port)
	{
		connected = true;
		// Clearing the selection keeps the same toggle from being picked again by the next display
		// click.
		value = false;
		wire.Connect(port);
		UpdateStates();
	}

	public void Disconnect()
	{
		connected = false;
		UpdateStates();
		if (wire != null)
		{
			wire.Disconnect();
		}
		value = false;
	}

	private void UpdateStates()
	{
		if (connected)
		{
			textColor = greenColor;
			redBg.visible = false;
		}
		else
		{
			textColor = redColor;
			redBg.visible = true;
		}
	}

	public int numValue
	{
		get
		{
			return _numValue;
		}
		set
		{
			_numValue = value;
			if (_numValue < 10)
			{
				// Single digits get a leading zero, so 7 shows as "07".
				labelText = "0" + _numValue;
			}
			else
			{
				labelText = _numValue.ToString();
			}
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
			UpdateStates();
		}
	}

	public int index
	{
		get
		{
			return _index;
		}
	}
}
