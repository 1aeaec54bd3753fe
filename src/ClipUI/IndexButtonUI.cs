/*
 * Passes its name-derived index to indexButtonClickCallback after the base click handling, unless
 * it is locked. lockButton blocks clicks while leaving the Button interactable. Setting isEnabled
 * clears that lock and sets the Image alpha to enabledVisibility or disabledVisibility. Both
 * default to 1, so the look stays unchanged until one is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IndexButtonUI : ButtonUI
{
	public Action<int> indexButtonClickCallback;

	private int _index;
	private bool locked;
	private float enabledVisibility = 1f;
	private float disabledVisibility = 1f;

	protected override void PreInit()
	{
		base.PreInit();
		_index = NameIndex(name);
	}

	protected override void OnButtonClick()
	{
		if (locked)
		{
			return;
		}
		base.OnButtonClick();
		if (indexButtonClickCallback != null)
		{
			indexButtonClickCallback(_index);
		}
	}

	public void lockButton(bool value)
	{
		locked = value;
	}

	private void UpdateVisibility()
	{
		// Only an Image on this object is affected; without one, the visibility setters change
		// nothing.
		Image image = GetComponent<Image>();
		if (image != null)
		{
			Color c = image.color;
			c.a = isEnabled ? enabledVisibility : disabledVisibility;
			image.color = c;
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
			locked = false;
			UpdateVisibility();
		}
	}

	public float enabledButtonVisibility
	{
		set
		{
			enabledVisibility = value;
			UpdateVisibility();
		}
	}

	public float disabledButtonVisibility
	{
		set
		{
			disabledVisibility = value;
			UpdateVisibility();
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
