/*
 * Text component that displays the locale lookup of its stored key.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestScreenText : Text {
	public override string text
	{
		get {
			return Locale.GetProperty(base.text);
		}
	}
}
