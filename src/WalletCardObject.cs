/*
 * A card that rises 100 units on the first click and drops back on the next. If it carries an
 * item, the second click adds that item to the inventory once and hides the card.
 */
using UnityEngine;
class WalletCardObject : ClipUI
{
	public QuestItemType itemType = QuestItemType.NONE;
	
	private ClickListener clickListener;
	private Vector3 initPos;
	private bool upped;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		initPos = transform.localPosition;
		clickListener = AddComponent<ClickListener>(gameObject);
		clickListener.clickCallback = OnClick;
		// Cards whose item is already owned start hidden.
		if (itemType != QuestItemType.NONE && ClientDataVo.userData.HasItem(itemType))
		{
			visible = false;
		}
	}
	
	private void OnEnable()
	{
		Init();
	}
	
	private void OnClick()
	{
		if (upped)
		{
			if (itemType != QuestItemType.NONE)
			{
				if (!ClientDataVo.userData.HasItem(itemType))
				{
					ClientDataVo.userData.PickedItem(itemType);
					InventaryPanelUI.AddItem(itemType);
					HintUI.UpdateHint();
				}
				visible = false;
			}
			transform.localPosition = initPos;
		} 
		else
		{
			Vector3 raisedPos = initPos;
			raisedPos.y += 100;
			transform.localPosition = raisedPos;
		}
		upped = !upped;
	}
}
