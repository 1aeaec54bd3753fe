/*
 * Phone puzzle whose state comes from quest progress in ClientDataVo.userData. updateScreen hides
 * the screen until the cable step is done. After that it shows screen 0, then screen 1 with number
 * entry once the SIM card is used, then screen 2 once the call step is done. Clicking the task
 * with the SIM card selected reports its use and refreshes the screen. Digit buttons type into a
 * five-character field. Call with the phone number marks the call step, and Enter with the SMS
 * code consumes the security paper and completes the task.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Класс для интерфейса мини-игры связанный с телефоном
/// </summary>
public class PhoneTaskUI : CommonTaskUI
{
	private const int SCREENS = 3;
	private const int NUMBER_BUTTONS = 10;
	private const int MAX_TEXT_FIELD_LENGTH = 5;

	private const string CORRECT_PHONE_NUMBER = "47515";
	private const string CORRECT_SMS_NUMBER = "1466";

	public Image screen;
	public Text screenLabel;

	public Sprite[] screens = new Sprite[SCREENS];
	public Button[] numberButtons = new Button[NUMBER_BUTTONS];
	public Button callButton;
	public Button resetButton;
	public Button enterButton;

	public AudioClip buttonClickSound;

	private bool textFieldEnabled;

	private ClickListener clickListener;

	protected override void OnInit()
	{
		base.OnInit();

		clickListener = AddComponent<ClickListener>(transform);
		clickListener.clickCallback = OnScreenClick;

		initButtons();
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		updateScreen();
	}

	private void OnScreenClick()
	{
		InventaryItemUI selectedItem = InventaryPanelUI.GetSelectedItem();
		if (selectedItem != null && selectedItem.type == QuestItemType.LEVEL_6_SIM_CARD)
		{
			// Using the item changes the recorded SIM state, so the screen is redrawn right after.
			QuestTaskUI.instance.ItemUsed(selectedItem.type);

			updateScreen();
		}
	}

	private void updateScreen()
	{
		// Every redraw empties the typed text, including after a successful call.
		clearScreen();

		if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_CABLE_PLUG))
		{
			screen.enabled = false;
			textFieldEnabled = false;
			screenLabel.enabled = false;
			return;
		}

		screen.enabled = true;
		screen.sprite = screens[0];
		textFieldEnabled = false;

		if (ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_SIM_CARD))
		{
			screen.sprite = screens[1];
			textFieldEnabled = true;
		}

		// Checked after the SIM test so the later quest stage overrides its sprite.
		if (ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_PHONE_CALL))
		{
			screen.sprite = screens[2];
			textFieldEnabled = true;
		}

		screenLabel.enabled = textFieldEnabled;
	}

	private void clearScreen()
	{
		screenLabel.text = string.Empty;
	}

	private void initButtons()
	{
		callButton.onClick.AddListener(() => { onCallButtonClick(); });
		resetButton.onClick.AddListener(() => { onResetButtonClick(); });
		enterButton.onClick.AddListener(() => { onEnterButtonClick(); });

		UnityAction<int> action = onNumberButtonClick;
		for (int idx = 0; idx < NUMBER_BUTTONS; ++idx)
		{
			var buttonIndex = idx;
			// Copies the index per button so each listener sends its own digit; button k types the
			// digit k.
			numberButtons[idx].onClick.AddListener(() => { action(buttonIndex); });
		}
	}

	private void onNumberButtonClick(int index)
	{
		playButtonClickSound();
		// For example, "4751" still takes one more digit, while "47515" ignores further presses.
		if (textFieldEnabled && screenLabel.text.Length < MAX_TEXT_FIELD_LENGTH)
		{
			screenLabel.text += index;
		}
	}

	private void onCallButtonClick()
	{
		playButtonClickSound();
		// The call step can be completed only once, and only after the SIM card is in.
		if (ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_6_SIM_CARD) && !ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_PHONE_CALL) && screenLabel.text == CORRECT_PHONE_NUMBER)
		{
			ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_6_PHONE_CALL);
			updateScreen();
		}
	}

	private void onResetButtonClick()
	{
		playButtonClickSound();
		clearScreen();
	}

	private void onEnterButtonClick()
	{
		playButtonClickSound();
		// The SMS code is accepted only after the call step is done.
		if (ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_PHONE_CALL) && screenLabel.text == CORRECT_SMS_NUMBER)
		{
			InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_6_SECURITY_PAPER);
			ClientDataVo.userData.UseItem(QuestItemType.LEVEL_6_SECURITY_PAPER);	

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
