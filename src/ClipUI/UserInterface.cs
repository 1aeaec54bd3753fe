/*
 * Builds the main menu from named children: EnterGamePanel becomes the entry panel, and
 * LevelsPanel becomes a plain panel whose Level_ children become level buttons. The play click
 * opens the level list, and closing the list reopens the entry panel, so OnChildParse must set
 * both fields before OnInit links them. A level click stores the chosen level in userData and
 * hands control back through ClientDataVo.uiCloseCallback.
 */
using UnityEngine;

/// <summary>
/// Main menu root: the enter game panel and the choice of level.
/// </summary>
public class UserInterface : PanelUI
{
	private EnterGamePanelUI enterGamePanelUI;

	private PanelUI levelsPanelUI;

	private IndexButtonUI[] levelButtons = new IndexButtonUI[ClientDataVo.lastLevel];

	protected override void OnInit()
	{
		base.OnInit();

		enterGamePanelUI.playClickCallback = levelsPanelUI.Open;
		levelsPanelUI.closePanelCallback = enterGamePanelUI.Open;
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch(child.name)
		{
			case "EnterGamePanel":
				enterGamePanelUI = ClipUI.AddComponent<EnterGamePanelUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "LevelsPanel":
				levelsPanelUI = ClipUI.AddComponent<PanelUI>(child);
				ParseChildrens(child, GetLevelButton);
				return ChildrenParseResult.CONTINUE;
		}

		return base.OnChildParse(child, index);
	}

	private void GetLevelButton(Transform child)
	{
		if (child.name.StartsWith("Level_"))
		{
			IndexButtonUI button = ClipUI.AddComponent<IndexButtonUI>(child);
			button.indexButtonClickCallback = OnLevelClick;
			// The index is 1-based here: a button with index 1 fills slot 0, and an index outside
			// 1 to lastLevel (8) throws.
			levelButtons[button.index - 1] = button;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		for (int i = 0; i < levelButtons.Length; i++)
		{
			// Every slot needs a Level_ button or this throws; slot i, the button with index i +
			// 1, is enabled when IsLevelCompleted(i) is true.
			levelButtons[i].isEnabled = ClientDataVo.userData.IsLevelCompleted(i);
		}

		levelsPanelUI.visible = false;
		enterGamePanelUI.Open();

		FixAdvertPosition();
	}

	public override void Localize()
	{
		base.Localize();

		for (int i = 0; i < levelButtons.Length; i++)
		{
			levelButtons[i].label = Locale.GetProperty("level_name_" + (i + 1));
		}
	}

	private void OnLevelClick(int level)
	{
		ClientDataVo.userData.currentLevel = level;
		ClientDataVo.uiCloseCallback();
	}

	public void FixAdvertPosition()
	{
		float adsSpace = (Main.viewRect.width - Main.scaledRect.width) / Main.canvasScale;

		// This is the side space beside the scaled area, in canvas units, capped at 100. A view
		// 1280 wide with a scaled width of 1080 and a scale of 2 gives 100; a scale of 1 gives
		// 200, which is cut to 100.
		rectTransform.sizeDelta = new Vector2(Mathf.Min(adsSpace, 100), 0);
	}
}
