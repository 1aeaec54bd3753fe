/*
 * Sorts the children of an interactive view into typed lists by the component each child carries,
 * initialising each component as it is registered, and later refreshes every registered component
 * in one pass. `GetInteractibles` is called per child and claims a child at most once, checking
 * component types in a fixed order. Lists are created only when their first member appears, so
 * `UpdateStates` skips any kind the view never contained.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractibleActivator
{
	List<QuestTrigger> questTriggers;
	List<QuestItem> itemList;
	
    List<QuestViewPlacedItem> placedViewItemList;
    List<QuestPlacedItem> placedItemList;
	List<QuestAnimationTrigger> animationTriggers;
	InteractiveView view;

    public InteractibleActivator(InteractiveView view)
	{
		this.view = view;
	}
	
	/// <summary>
	/// Returns true when the child was claimed, letting the caller skip further handling; false
	/// means none of the checked components was found.
	/// </summary>
	public bool GetInteractibles(Transform child)
	{
		// GetComponent also returns derived types, so subclasses of QuestItem are claimed by this
		// first check.
		QuestItem questItem = child.GetComponent<QuestItem>();
		if (questItem != null)
		{
			if (itemList == null)
			{
				itemList = new List<QuestItem>();
			}

			itemList.Add(questItem);
			questItem.Init();
			return true;
		}

		QuestTrigger questTrigger = child.GetComponent<QuestTrigger>();
		if (questTrigger != null)
		{
			if (questTriggers == null)
			{
				questTriggers = new List<QuestTrigger>();
			}
			
            // Triggers and view-placed items receive the owning view during initialisation; the
            // other kinds are initialised without it, and placed items are not initialised here at
            // all.
            questTrigger.InitMainTrigger(view);
			questTriggers.Add(questTrigger);
			return true;
		}
		
		QuestItemActivator questItemActivator = child.GetComponent<QuestItemActivator>();
		if (questItemActivator != null)
		{
			if (itemList == null)
			{
				itemList = new List<QuestItem>();
			}
			
            itemList.Add(questItemActivator);
            questItemActivator.Init();
			return true;
		}

        QuestAnimationTrigger animationTrigger = child.GetComponent<QuestAnimationTrigger>();
		if (animationTrigger != null)
		{
			if (animationTriggers == null)
			{
				animationTriggers = new List<QuestAnimationTrigger>();
			}
			
            animationTriggers.Add(animationTrigger);
            animationTrigger.Init();
			return true;
		}
		
        QuestViewPlacedItem viewPlacedItem = child.GetComponent<QuestViewPlacedItem>();
		if (viewPlacedItem != null)
		{
			if (placedViewItemList == null)
			{
                placedViewItemList = new List<QuestViewPlacedItem>();
			}
			viewPlacedItem.InitMainItem(view);
            placedViewItemList.Add(viewPlacedItem);
			return true;
		}
		
		QuestPlacedItem placedItem = child.GetComponent<QuestPlacedItem>();
		if (placedItem != null)
		{
			if (placedItemList == null)
			{
                placedItemList = new List<QuestPlacedItem>();
			}

            placedItemList.Add(placedItem);
			return true;
		}
		
		// A child without any matching component stays unregistered and is never refreshed by
		// UpdateStates.
		return false;
	}

	public void DeactivateObjects()
    {

    }

	public void UpdateStates()
	{
		// Refreshes run in a fixed order: placed items, view-placed items, pickable items, quest
		// triggers, then animation triggers.
		if (placedItemList != null)
		{
			for (int j = 0; j < placedItemList.Count; j++) 
			{
                placedItemList[j].CheckPlacedItem();
			}
		}

        if (placedViewItemList != null)
        {
            for (int j = 0; j < placedViewItemList.Count; j++)
            {
                placedViewItemList[j].CheckPlacedItem();
            }
        }

        if (itemList != null)
        {
            for (int j = 0; j < itemList.Count; j++)
            {
                itemList[j].CheckItemActivity();
            }
        }
        
		if (questTriggers != null)
		{
			for (int i = 0; i < questTriggers.Count; i++) 
			{
				questTriggers[i].CheckActivity();
			}
		}
		
		if (animationTriggers != null)
		{
			for (int i = 0; i < animationTriggers.Count; i++) 
			{
				animationTriggers[i].CheckActivity();
			}
		}
	}
}
