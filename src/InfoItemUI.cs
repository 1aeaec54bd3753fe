/*
 * Loads an item prefab from the current level's InfoItems folder. It shows the promo-code label
 * only after the placed image belongs to the level 3 safe code paper type.
 */
using UnityEngine;
class InfoItemUI : ItemUI
{
	private LabelUI promoLabel;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		promoLabel.labelText = ClientDataVo.userData.tdp4PromoCode;
		promoLabel.visible = false;
	}

	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name) {
		case "PromoLabel":
			promoLabel = AddComponent<LabelUI>(child);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse(child, index);
		}
	}
	
	protected override void OnImagePlaced ()
	{
		base.OnImagePlaced ();

		promoLabel.visible = type == QuestItemType.LEVEL_3_SAFE_CODE_PAPER;
	}
	
	protected override string itemPrefab
	{
		get
		{
			// The file index is the enum value plus one, so a type with value 0 loads InfoItem_1.
			return "Prefabs/Level_" + ClientDataVo.userData.currentLevel + "/InfoItems/InfoItem_" + (((int)_type) + 1);
		}
	}

	
}
