/*
 * Passes the event system's drag events to three optional callbacks. Before each callback it
 * records Input.mousePosition, so the callback can compare cursorPos with cursorInitPos, the
 * position where the drag began.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragListener : ClipUI, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public Action BeginDragCallback;
	public Action DragCallback;
	public Action EndDragCallback;

	public Vector2 cursorPos;
	public Vector2 cursorInitPos;

	public void OnBeginDrag(PointerEventData eventData)
	{
		cursorInitPos = Input.mousePosition;
		cursorPos = cursorInitPos;
		if (BeginDragCallback != null)
		{
			BeginDragCallback();
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		cursorPos = Input.mousePosition;
		if (DragCallback != null)
		{
			DragCallback();
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		cursorPos = Input.mousePosition;
		if (EndDragCallback != null)
		{
			EndDragCallback();
		}
	}
}
