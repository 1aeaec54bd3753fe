/*
 * Wires a child named CloseButton to Close while children are parsed. Open runs Init, shows the
 * panel and calls OnOpen. Close hides the panel, calls OnClose and only then closePanelCallback,
 * so subclasses finish before the owner is told.
 */
using System;
using UnityEngine;

public class PanelUI : ClipUI
{
	protected ButtonUI closeButton;
	protected bool started;

	public Action closePanelCallback;

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		if (child.name == "CloseButton")
		{
			closeButton = AddComponent<ButtonUI>(child);
			closeButton.clickCallback = Close;
			return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

	public void Open()
	{
		Init();
		visible = true;
		started = true;
		OnOpen();
	}

	public void Close()
	{
		visible = false;
		started = false;
		OnClose();
		if (closePanelCallback != null)
		{
			closePanelCallback();
		}
	}

	protected virtual void OnOpen()
	{
	}

	protected virtual void OnClose()
	{
	}
}
