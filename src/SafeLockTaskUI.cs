/*
 * Safe puzzle built from an inner and an outer CircleLayout ring. OnInit sets each ring to a
 * scrambled starting order and marks a slot as missing for every part whose quest item is still
 * unused. Clicking the task with one of the four part items selected reports its use and fills the
 * matching slot. Once all four items are used, parseClickArea does one of two things. If the
 * phone-task step is done, it makes the click-area items rotate their ring. Otherwise it attaches
 * a handler that shows a message. The task completes when both rings report completion.
 */
using UnityEngine;
using System.Linq;

public class SafeLockTaskUI : CommonTaskUI
{
	public CircleLayout innerRing;
	public CircleLayout outerRing;

	public CircleLayout innerClickArea;
	public CircleLayout outerClickArea;

	public AudioClip buttonClickSound;

	private ClickListener clickListener;

	private int[] INNER_IDS_START_COMBINATION = new int[] { 4, 6, 3, 0, 5, 2, 7, 1 };
	private int[] OUTER_IDS_START_COMBINATION = new int[] { 8, 5, 11, 7, 1, 6, 4, 0, 3, 10, 2, 9 };

	/// <summary>
	/// Parallel to the quest-item arrays below: item i fills the ring slot with the ID at position
	/// i.
	/// </summary>
	private static int[] INNER_MISSED_PART_IDS = new int[] { 1, 6 };
	private static int[] OUTER_MISSED_PART_IDS = new int[] { 5, 10 };

	private static QuestItemType[] INNER_QUEST_ITEMS = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_INNER_1, QuestItemType.LEVEL_6_SAFELOCK_INNER_6 };
	private static QuestItemType[] OUTER_QUEST_ITEMS = new QuestItemType[] { QuestItemType.LEVEL_6_SAFELOCK_OUTER_5, QuestItemType.LEVEL_6_SAFELOCK_OUTER_10 };
	/// <summary>
	/// Reads the static arrays, which are already set when instance fields initialize; it lists all
	/// four parts checked by allMissedPartsFound.
	/// </summary>
	private QuestItemType[] QUEST_ITEMS = INNER_QUEST_ITEMS.Concat(OUTER_QUEST_ITEMS).ToArray();

	private QuestStep REQUIRED_QUEST_STEP = QuestStep.LEVEL_6_PHONE_TASK;

	protected override void OnInit()
	{
		base.OnInit();

		innerRing.setIdsSequence(INNER_IDS_START_COMBINATION);
		outerRing.setIdsSequence(OUTER_IDS_START_COMBINATION);

		initMissedParts(innerRing, INNER_QUEST_ITEMS, INNER_MISSED_PART_IDS);
		initMissedParts(outerRing, OUTER_QUEST_ITEMS, OUTER_MISSED_PART_IDS);

		clickListener = AddComponent<ClickListener>(transform);
		clickListener.clickCallback = OnScreenClick;
	}

	private void initMissedParts(CircleLayout ring, QuestItemType[] missedParts, int[] missedIndexes)
	{
		for (int i = 0; i < missedIndexes.Length; ++i)
		{
			// Only parts whose items are still unused get a gap; parts already placed in earlier
			// sessions stay filled.
			if (!ClientDataVo.userData.HasUsedItem(missedParts[i]))
			{
				ring.setMissedPart(missedIndexes[i]);
			}
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		parseClickArea(innerRing, innerClickArea);
		parseClickArea(outerRing, outerClickArea);
	}

	private void OnScreenClick()
	{
		InventaryItemUI selectedItem = InventaryPanelUI.GetSelectedItem();
		if (selectedItem != null)
		{
			checkRingParts(selectedItem.type, innerRing, INNER_QUEST_ITEMS, INNER_MISSED_PART_IDS);
			checkRingParts(selectedItem.type, outerRing, OUTER_QUEST_ITEMS, OUTER_MISSED_PART_IDS);
		}
	}

	private void checkRingParts(QuestItemType itemType, CircleLayout ring, QuestItemType[] missedParts, int[] missedPartIds)
	{
		for (int i = 0; i < missedParts.Length; ++i)
		{
			if (missedParts[i] == itemType)
			{
				QuestTaskUI.instance.ItemUsed(itemType);
				ring.updateParts(missedPartIds[i]);
				// Both rings are refreshed because this part may be the last of the four, which
				// unlocks the rotation on both.
				parseClickArea(innerRing, innerClickArea);
				parseClickArea(outerRing, outerClickArea);
				// An item matches at most one slot, so searching stops after it.
				break;
			}
		}
	}

	private bool allMissedPartsFound()
	{
		for (int i = 0; i < QUEST_ITEMS.Length; ++i)
		{
			if (!ClientDataVo.userData.HasUsedItem(QUEST_ITEMS[i]))
			{
				return false;
			}
		}
		return true;
	}

	private void parseClickArea(CircleLayout ring, CircleLayout clickArea)
	{
		if (allMissedPartsFound())
		{
			if (ClientDataVo.userData.isQuestStepCompleted(REQUIRED_QUEST_STEP))
			{
				for (int i = 0; i < clickArea.items.Length; ++i)
				{
					// Each listener needs its own copy of the index; sharing i would give every
					// area the final value.
					int index = i;
					ClickListener clickListener = AddComponent<ClickListener>(clickArea.items[index].transform);
					clickListener.clickCallback = () => { OnClickArea(ring, index); };
				}
			}
			else
			{
				// The rotation stays locked until the phone-task step is complete; a click
				// meanwhile shows message 238.
				ClickListener clickListener = AddComponent<ClickListener>(transform);
				clickListener.clickCallback = OnSecurityMessageClick;
			}
		}
	}

	public void OnSecurityMessageClick()
	{
		if (!ClientDataVo.userData.isQuestStepCompleted(REQUIRED_QUEST_STEP))
		{
			showMessge(238);
		}
	}

	private void OnClickArea(CircleLayout ring, int index)
	{
		playButtonClickSound();
		// Passes the clicked item and its neighbour to switchItem, wrapping at the end, e.g. outer
		// index 11 pairs with 0.
		ring.switchItem(index, (index + 1) % ring.items.Length);

		if (innerRing.isCompleted() && outerRing.isCompleted())
		{
			Completed();
		}
	}

	private void playButtonClickSound()
	{
		if (buttonClickSound != null)
		{
			AudioManager.PlaySound(buttonClickSound);
		}
	}
}
