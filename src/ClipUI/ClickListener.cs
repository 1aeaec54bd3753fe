/*
 * Forwards pointer clicks on this object to clickCallback, dropping them while isEnabled is false.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickListener : MonoBehaviour, IPointerClickHandler
{
	public Action clickCallback;
	public bool isEnabled = true;

	public void OnPointerClick(PointerEventData eventData)
	{
		if (isEnabled && clickCallback != null)
		{
			clickCallback();
		}
	}
}
