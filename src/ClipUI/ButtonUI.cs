/*
 * Wraps a Unity Button added in PreInit. A click plays the optional sound through AudioManager,
 * then calls clickCallback. label reads and writes the first child Text, inactive ones included.
 * isEnabled keeps its own copy, so a value set before PreInit is applied when the Button is
 * created.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ButtonUI : ClipUI
{
	public Action clickCallback;
	public AudioClip sound;

	protected Text textLabel;

	private bool _isEnabled = true;
	private Button button;

	protected override void PreInit()
	{
		base.PreInit();
		button = AddComponent<Button>(transform);
		button.interactable = _isEnabled;
		button.onClick.AddListener(OnButtonClick);
		textLabel = GetComponentInChildren<Text>(true);
	}

	protected virtual void OnButtonClick()
	{
		if (sound != null)
		{
			AudioManager.PlaySound(sound);
		}
		if (clickCallback != null)
		{
			clickCallback();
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
			if (button != null)
			{
				button.interactable = value;
			}
		}
	}

	public string label
	{
		get
		{
			return textLabel != null ? textLabel.text : string.Empty;
		}
		set
		{
			if (textLabel != null)
			{
				textLabel.text = value;
			}
		}
	}
}
