/*
 * Wraps a Unity Toggle added in PreInit and keeps its own copy of the value. User changes, through
 * the Toggle listener, and assignments from code both pass through the value setter. That setter
 * ignores repeats, and otherwise updates the Toggle and calls OnValueChanged. IndexToggleUI
 * extends that call to report its name-derived index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToggleUI : ClipUI
{
	public Action<bool> valueChangeCallback;

	private bool _value;
	private bool _isEnabled = true;
	private Text textLabel;
	private Toggle toggle;

	protected override void PreInit()
	{
		base.PreInit();
		toggle = AddComponent<Toggle>(transform);
		// A value or enabled state set before PreInit is copied onto the new Toggle here.
		toggle.isOn = _value;
		toggle.interactable = _isEnabled;
		toggle.onValueChanged.AddListener(ToggleChanged);
		textLabel = GetComponentInChildren<Text>(true);
	}

	private void ToggleChanged(bool newVal)
	{
		value = newVal;
	}

	protected virtual void OnValueChanged(bool newVal)
	{
		if (valueChangeCallback != null)
		{
			valueChangeCallback(newVal);
		}
	}

	public bool value
	{
		get
		{
			return _value;
		}
		set
		{
			// This check also ends the loop back: setting toggle.isOn fires onValueChanged, which
			// re-enters this setter with the same value and returns here.
			if (_value == value)
			{
				return;
			}
			_value = value;
			if (toggle != null)
			{
				toggle.isOn = value;
			}
			OnValueChanged(value);
		}
	}

	public virtual bool isEnabled
	{
		get
		{
			return _isEnabled;
		}
		set
		{
			_isEnabled = value;
			if (toggle != null)
			{
				toggle.interactable = value;
			}
		}
	}

	public string labelText
	{
		set
		{
			if (textLabel != null)
			{
				textLabel.text = value;
			}
		}
	}

	public Color textColor
	{
		set
		{
			if (textLabel != null)
			{
				textLabel.color = value;
			}
		}
	}
}

public class IndexToggleUI : ToggleUI
{
	public Action<int> indexToggleValueChangeCallback;

	private int _index;

	protected override void PreInit()
	{
		base.PreInit();
		_index = NameIndex(name);
	}

	protected override void OnValueChanged(bool newVal)
	{
		base.OnValueChanged(newVal);
		if (indexToggleValueChangeCallback != null)
		{
			// Only the index is passed on; listeners read value to learn the new state.
			indexToggleValueChangeCallback(_index);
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
