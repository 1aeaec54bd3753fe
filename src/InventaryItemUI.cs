/*
 * An inventory item whose own toggle forwards every selection change to itemSelectCallback,
 * passing the item and the new value; isSelected reads or sets that toggle.
 */
using UnityEngine;
using System;

public class InventaryItemUI : ItemUI
{
	private ToggleUI itemToggle;
	
	public Action<InventaryItemUI, bool> itemSelectCallback;
	
	protected override void OnInit ()
	{
		base.OnInit();
		itemToggle = AddComponent<ToggleUI>(transform);
		itemToggle.valueChangeCallback = OnItemClick;
	}
	
	private void OnItemClick(bool newValue)
	{
		if (itemSelectCallback != null)
		{
			itemSelectCallback(this, newValue);
		}
	}
	
	public bool isSelected
	{
		get
		{
			return itemToggle.value;
		}
		set
		{
			itemToggle.value = value;
		}
	}
}
