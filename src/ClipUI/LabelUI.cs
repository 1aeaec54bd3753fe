/*
 * Wraps the first Text under this object, inactive ones included, found on first use. If none
 * exists, a Text is added to the object itself. CashLabelUI shows an infinity sign instead of the
 * amount when hasUnlimitedItem is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelUI : ClipUI
{
	private Text _text;

	public Text textComponent
	{
		get
		{
			if (_text == null)
			{
				Text[] texts = GetComponentsInChildren<Text>(true);
				_text = texts.Length > 0 ? texts[0] : gameObject.AddComponent<Text>();
			}
			return _text;
		}
	}

	public string labelText
	{
		get
		{
			return textComponent.text;
		}
		set
		{
			textComponent.text = value;
		}
	}

	public Color textColor
	{
		get
		{
			return textComponent.color;
		}
		set
		{
			textComponent.color = value;
		}
	}

	public float textAlpha
	{
		set
		{
			Color c = textComponent.color;
			c.a = value;
			textComponent.color = c;
		}
	}
}

public class CashLabelUI : LabelUI
{
	public void UpdateCash(int cash, bool hasUnlimitedItem)
	{
		labelText = hasUnlimitedItem ? "∞" : cash.ToString();
	}
}
