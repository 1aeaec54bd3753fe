/*
 * A six-wheel combination lock. Each up or down button turns one wheel through its six numbers,
 * and each label shows the previous, current and next number. The task completes once every wheel
 * sits at its entry in WIN_LABEL_POSITIONS, and after a win the buttons stop responding.
 */
using UnityEngine;
using UnityEngine.UI;

public class WallLockTaskUI : CommonTaskUI
{
	public AudioClip buttonClickSound;

	private int[,] labels = new int[LOCKS_COUNT, COLUMN_LABELS_COUNT]
	{
		{ 17, 25, 31, 48, 52, 64 },
		{ 42, 35, 49, 23, 26, 68 },
		{ 85, 98, 104, 119, 133, 142 },
		{ 125, 118, 111, 76, 87, 102 },
		{ 185, 199, 218, 231, 247, 172 },
		{ 235, 183, 222, 228, 211, 199 }
	};

	/// <summary>
	/// Every wheel starts at position 0, the first column of its row in labels.
	/// </summary>
	private int[] currentLabelPosition = new int[LOCKS_COUNT];

	private int[] WIN_LABEL_POSITIONS = new int[LOCKS_COUNT] { 2, 2, 4, 4, 0, 0 };

	private const int COLUMN_LABELS_COUNT = 6;

	private const int LOCKS_COUNT = 6;

	public UnityEngine.UI.Button[] upButtons = new UnityEngine.UI.Button[6];

	public UnityEngine.UI.Button[] downButtons = new UnityEngine.UI.Button[6];

	public UnityEngine.UI.Text[] textLabels = new UnityEngine.UI.Text[6];

	private QuestItemType[] QUEST_ITEMS = new QuestItemType[0];

	private bool isEnabled = true;

	protected override void OnInit()
	{
		base.OnInit();
		updateTextLabels();
		initButtons(upButtons,onUpButtonClick);
		initButtons(downButtons,onDownButtonClick);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	private void initButtons(UnityEngine.UI.Button[] buttons,UnityEngine.Events.UnityAction<int> action){
		for (int i = 0; i < buttons.Length; i++)
		{
			// Copying i into a fresh local gives each listener its own index; capturing i directly
			// would hand every listener the final loop value.
			int index = i;
			buttons[i].onClick.AddListener(delegate{
				action(index);
			});
		}
	}


	private void onUpButtonClick(int index)
	{
		onButtonClick(index, 1);
	}

	private void onDownButtonClick(int index)
	{
		// Adding 5 modulo 6 is the same as stepping back one, so position 0 becomes 5.
		onButtonClick(index, 5);
	}

	private void onButtonClick(int index, int indexValueShift)
	{
		if (isEnabled)
		{
			playButtonClickSound();
			currentLabelPosition[index] = (currentLabelPosition[index] + indexValueShift) % COLUMN_LABELS_COUNT;
			textLabels[index].text = getLabelText(index);
			if (checkWinPositions())
			{
				isEnabled = false;
				removeQuestItems();
				Completed();
			}
		}
	}

	private void removeQuestItems()
	{
		for (int i = 0; i < QUEST_ITEMS.Length; i++)
		{
			InventaryPanelUI.RemoveItem(QUEST_ITEMS[i]);
			ClientDataVo.userData.UseItem(QUEST_ITEMS[i]);
		}
	}

	private bool checkWinPositions()
	{
		for (int i = 0; i < WIN_LABEL_POSITIONS.Length; i++)
		{
			if (WIN_LABEL_POSITIONS[i] != currentLabelPosition[i])
			{
				return false;
			}
		}
		return true;
	}

	private void updateTextLabels()
	{
		for (int i = 0; i < textLabels.Length; i++)
		{
			textLabels[i].text = getLabelText(i);
		}
	}

	private string getLabelText(int index)
	{
		string labelText = string.Empty;
		for (int i = 0; i < 3; i++)
		{
			string text = string.Empty+labels[index, getLabelShift(index, i)];
			// Two-digit numbers get a leading zero so each number fills three characters. At
			// position 0, wheel 0 shows 64, 17 and 25 as "064017025".
			labelText += ((text.Length % 2 != 0) ? text : ("0" + text));
		}
		return labelText;
	}

	private int getLabelShift(int index, int iterationIndex)
	{
		switch (iterationIndex)
		{
		case 0:
			// Adding the count before subtracting 1 keeps the result non-negative, so position 0
			// wraps to 5.
			return (currentLabelPosition[index] + COLUMN_LABELS_COUNT - 1) % COLUMN_LABELS_COUNT;
		case 1:
			return currentLabelPosition[index];
		case 2:
			return (currentLabelPosition[index] + 1) % COLUMN_LABELS_COUNT;
		default:
			return currentLabelPosition[index];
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
