/*
 * Runs the wire puzzle. It wraps the children of "Wires", "OutDisplays" and "InDisplay", links
 * each output toggle to the wire with the same index, and routes clicks between them. Clicking an
 * input display plugs in the first selected output toggle, and the task completes once every input
 * display's sum matches its target. Clicking a plugged toggle unplugs it from whichever display
 * holds it.
 */
using UnityEngine;
using System.Collections.Generic;
public class WireTaskUI : CommonTaskUI
{
	private List<WireUI> wireList = new List<WireUI>();

	private List<DisplayOutToggleUI> outDisplayList = new List<DisplayOutToggleUI>();

	private List<DisplayInButtonUI> inDisplayList = new List<DisplayInButtonUI>();

	protected override void OnInit()
	{
		base.OnInit();
		for (int i = 0; i < outDisplayList.Count; i++)
		{
			// A toggle whose index matches no wire gets null, which its Disconnect tolerates.
			outDisplayList[i].wire = GetWire(outDisplayList[i].index);
		}
		// Calling TaskCompleted here puts everything into the unplugged, enabled starting state.
		TaskCompleted();
	}

	protected override void TaskCompleted()
	{
		base.TaskCompleted();
		for (int i = 0; i < wireList.Count; i++)
		{
			// Wires go first so their ports are freed; each toggle's own Disconnect then finds its
			// port already cleared.
			wireList[i].Disconnect();
		}
		for (int j = 0; j < outDisplayList.Count; j++)
		{
			outDisplayList[j].Disconnect();
			outDisplayList[j].isEnabled = true;
		}
		for (int k = 0; k < inDisplayList.Count; k++)
		{
			inDisplayList[k].Reset();
			inDisplayList[k].isEnabled = true;
		}
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch (child.name)
		{
		case "Wires":
			ParseChildrens(child, GetWire);
			return ChildrenParseResult.CONTINUE;
		case "OutDisplays":
			ParseChildrens(child, GetDisplayToggle);
			return ChildrenParseResult.CONTINUE;
		case "InDisplay":
			ParseChildrens(child, GetDisplayButton);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}

	private WireUI GetWire(int index)
	{
		for (int i = 0; i < wireList.Count; i++)
		{
			if (wireList[i].index == index)
			{
				return wireList[i];
			}
		}
		return null;
	}

	private void OnInClick(DisplayInButtonUI btn)
	{
		DisplayOutToggleUI displayOutToggleUI = null;
		for (int i = 0; i < outDisplayList.Count; i++)
		{
			if (outDisplayList[i].value)
			{
				displayOutToggleUI = outDisplayList[i];
				break;
			}
		}
		if (displayOutToggleUI != null)
		{
			btn.ConnectWire(displayOutToggleUI);
		}
		bool allDone = true;
		for (int j = 0; j < inDisplayList.Count; j++)
		{
			// This check runs after every display click, even when no toggle was selected.
			if (!inDisplayList[j].isDone)
			{
				allDone = false;
				break;
			}
		}
		if (allDone)
		{
			for (int k = 0; k < outDisplayList.Count; k++)
			{
				outDisplayList[k].isEnabled = false;
			}
			for (int l = 0; l < inDisplayList.Count; l++)
			{
				inDisplayList[l].isEnabled = false;
			}
			Completed();
		}
	}

	private void OnOutClick(DisplayOutToggleUI btn)
	{
		for (int i = 0; i < inDisplayList.Count; i++)
		{
			// Only the display holding the toggle has it in its list; the other displays ignore
			// the call.
			inDisplayList[i].DisconnectWire(btn);
		}
	}

	private void GetWire(Transform child)
	{
		wireList.Add(ClipUI.AddComponent<WireUI>(child));
	}

	private void GetDisplayToggle(Transform child)
	{
		DisplayOutToggleUI displayOutToggleUI = ClipUI.AddComponent<DisplayOutToggleUI>(child);
		displayOutToggleUI.onTogglePress = OnOutClick;
		outDisplayList.Add(displayOutToggleUI);
	}

	private void GetDisplayButton(Transform child)
	{
		DisplayInButtonUI displayInButtonUI = ClipUI.AddComponent<DisplayInButtonUI>(child);
		displayInButtonUI.displayClickCallback = OnInClick;
		inDisplayList.Add(displayInButtonUI);
	}
}
