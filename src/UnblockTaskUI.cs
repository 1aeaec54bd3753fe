/*
 * Hosts the sliding-block puzzle. It wraps each child of "Field" as a block and each child of
 * "Field/Border" as a fixed obstacle, and gives every block the same boundable list. When the main
 * block completes, this shows the unlocked image, reports completion and freezes the blocks.
 * TaskCompleted and the reset button return the blocks to their starting spots.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UnblockTaskUI : CommonTaskUI
{
	private ImageUI unlockImageUI;

	private ButtonUI resetButton;

	private List<UnblockItemUI> unblockItems = new List<UnblockItemUI>();

	private List<ImageUI> boundableList = new List<ImageUI>();

	protected override void OnInit()
	{
		base.OnInit();
		for (int i = 0; i < unblockItems.Count; i++)
		{
			// Each block gets the one shared list, which holds both the blocks and the border
			// pieces, so blocks collide with each other and with the walls.
			unblockItems[i].BoundsData(boundableList);
		}
		unlockImageUI.visible = false;
		resetButton.clickCallback = OnResetBtnClick;
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch (child.name)
		{
		case "Field":
			ParseChildrens(child, GetElements);
			return ChildrenParseResult.CONTINUE;
		case "Unlocked":
			unlockImageUI = ClipUI.AddComponent<ImageUI>(child);
			return ChildrenParseResult.CONTINUE;
		case "ResetBtn":
			resetButton = ClipUI.AddComponent<ButtonUI>(child);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}

	private void GetElements(Transform child)
	{
		if (child.name == "Border")
		{
			ParseChildrens(child, Borders);
			return;
		}
		UnblockItemUI unblockItemUI = ClipUI.AddComponent<UnblockItemUI>(child);
		unblockItems.Add(unblockItemUI);
		boundableList.Add(unblockItemUI);
		if (unblockItemUI.isMainBlock)
		{
			unblockItemUI.completeCallback = GameCompleted;
		}
	}

	private void GameCompleted()
	{
		unlockImageUI.visible = true;
		Completed();
		for (int i = 0; i < unblockItems.Count; i++)
		{
			// Disabling a block also snaps it to the grid.
			unblockItems[i].isEnabled = false;
		}
		resetButton.isEnabled = false;
	}

	protected override void TaskCompleted()
	{
		base.TaskCompleted();
		for (int i = 0; i < unblockItems.Count; i++)
		{
			unblockItems[i].Reset();
			unblockItems[i].isEnabled = true;
		}
		resetButton.isEnabled = true;
		unlockImageUI.visible = false;
	}

	private void Borders(Transform child)
	{
		boundableList.Add(ClipUI.AddComponent<ImageUI>(child));
	}

	private void OnResetBtnClick()
	{
		for (int i = 0; i < unblockItems.Count; i++)
		{
			unblockItems[i].Reset();
		}
	}
}
