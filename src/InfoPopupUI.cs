/*
 * A popup that shows one quest item, either as a full-view info item or as a regular item with a
 * localized name label. ShowInfo checks the type against a fixed list built in OnInit. It then
 * hides the other branch's widgets and detaches that branch's image before opening the panel.
 * Closing detaches both images again. The itemType property reports the type of whichever widget
 * is currently visible.
 */
using UnityEngine;
using System;

public class InfoPopupUI : PanelUI
{
	private ItemUI itemUI;
	private InfoItemUI infoItem;
	private LabelUI nameLabel;

	private QuestItemType[] fullViewItems;
	protected override void OnInit ()
	{
		InitFullViewItems();
		base.OnInit ();
		// The close button sits on the panel's own transform, so a click on the panel itself
		// closes the popup.
		closeButton = AddComponent<ButtonUI>(transform);
		closeButton.clickCallback = Close;
		visible = false;
		Clear();
	}
	
	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name) {
		case "Item":
			itemUI = AddComponent<ItemUI>(child);
			return ChildrenParseResult.CONTINUE;
		case "InfoItem":
			infoItem = AddComponent<InfoItemUI>(child);
			return ChildrenParseResult.CONTINUE;
		case "NameLabel":
			nameLabel = AddComponent<LabelUI>(child);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}
	
	public void ShowInfo(QuestItemType itemType)
	{
		if (HasFullView(itemType))
		{
			// Detaching before hiding keeps the unused widget from holding the image of the
			// previously shown item.
			itemUI.DetachImage();
			itemUI.visible = false;
			nameLabel.visible = false;
			
			infoItem.type = itemType;
			infoItem.visible = true;
		}
		else
		{
			infoItem.DetachImage();
			infoItem.visible = false;
			itemUI.visible = true;
			nameLabel.visible = true;
			
			itemUI.type = itemType;
			// The locale key also uses the enum value plus one, so a type with value 4 reads
			// item_name_5.
			nameLabel.labelText = Locale.GetProperty("item_name_" + (((int)itemType) + 1));
		}
		
		Open();
	}
	
	private bool HasFullView(QuestItemType itemType)
	{
		// This is a linear scan over the fixed list, and any type not listed falls back to the
		// regular item view.
		return Array.Exists<QuestItemType>(fullViewItems, i => i == itemType);
	}
	
	private void InitFullViewItems()
	{
		fullViewItems = new QuestItemType[]
		{
			QuestItemType.LEVEL_1_PASSWORD_PAPER,
			QuestItemType.LEVEL_2_PAPER_SCRAP_1,
			QuestItemType.LEVEL_2_PAPER_SCRAP_2,
			QuestItemType.LEVEL_2_PAPER_SCRAP_3,
			QuestItemType.LEVEL_2_PAPER_SCRAP_4,
			QuestItemType.LEVEL_2_SHAPES_PAPER,
			QuestItemType.LEVEL_2_SURVIVE_PAPER,
			QuestItemType.LEVEL_3_PACIENTS_PAPER,
			QuestItemType.LEVEL_3_SAFE_CODE_PAPER,
			QuestItemType.LEVEL_4_PAGER,
			QuestItemType.LEVEL_4_EXIT_CARD,
			QuestItemType.LEVEL_5_BARRELS_PI_PAPER,
			QuestItemType.LEVEL_5_SWITCHBOARD_PAPER,
			QuestItemType.LEVEL_5_BEDROOM_IODINE_HELP_PAPER,
			QuestItemType.LEVEL_5_PC_ROOM_PAPER,
			QuestItemType.LEVEL_5_LAB_PIPE_PAPER,
			QuestItemType.LEVEL_5_LAB_PHOTOPAPER_PRINTED,
			QuestItemType.LEVEL_6_PERSISTENCE,
			QuestItemType.LEVEL_6_SECURITY_PAPER,
			QuestItemType.LEVEL_6_EXPEDITION_PAPER,
			QuestItemType.LEVEL_7_PAPER_BALL,
			QuestItemType.LEVEL_7_PRINTED_PAPER,
			QuestItemType.LEVEL_7_ALARM_CODE_PAPER,
			QuestItemType.LEVEL_8_CABIN_MAP,
			QuestItemType.LEVEL_8_EMPTY_CUP,
			QuestItemType.LEVEL_8_FIREPLACE_PAPER,
			QuestItemType.LEVEL_8_HOT_CUP,
			QuestItemType.LEVEL_8_LAST_LOCK_PAPER

		};
	}
	
	
	public void Clear()
	{
		// The null checks cover widgets whose named child was not found during parsing.
		if (itemUI != null)
		{
			itemUI.DetachImage();
		}
		if (infoItem != null)
		{
			infoItem.DetachImage();
		}
	}
	
	protected override void OnClose ()
	{
		Clear();

		base.OnClose ();
	}
	
	public QuestItemType itemType
	{
		get
		{
			// Full-view items leave infoItem visible, so its type is returned; otherwise the
			// regular item's type is.
			return infoItem.visible ? infoItem.type : itemUI.type;
		}
	}
}
