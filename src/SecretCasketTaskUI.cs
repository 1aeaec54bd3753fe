/*
 * Six-digit casket lock built from prefabs at init: a panel under this object and six buttons
 * under the panel. Each click cycles a button's digit from 0 to 9 and swaps in the matching
 * sprite. After each click the digits are compared with winNumbers, and a full match disables
 * input, consumes the expedition paper and completes. Reopening re-enables input but keeps the
 * digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecretCasketTaskUI : CommonTaskUI {
	
	private Transform casketPanel;
	private bool buttonsEnabled;
	private Button[] numberButtons = new Button[NUMBERS_COUNT];
	private int[] currentNumbers = new int[NUMBERS_COUNT];
	private const int NUMBERS_COUNT = 6;
	private int[] winNumbers = {8, 7, 0, 4, 9, 9};

	public Transform casketPanelPrefab;
	public Button numberButtonPrefab;	
	public Sprite[] numberButtonSprites;
	public AudioClip buttonClickSound;

	protected override void OnInit () {
		base.OnInit();
		
		casketPanel = Instantiate(casketPanelPrefab);
		casketPanel.SetParent(this.transform, false);
		parseNumberButtons();
	}
	protected override void OnOpen () {
		base.OnOpen ();
		buttonsEnabled = true;
	}

	void parseNumberButtons () {
		for (int i = 0; i < NUMBERS_COUNT; i++) {
			// The per-iteration copy gives each listener its own index; the for-loop variable is
			// shared across iterations.
			int numberIndex = i;
			Button numberButton = Instantiate(numberButtonPrefab);
			numberButton.transform.SetParent(casketPanel, false);
			numberButton.onClick.AddListener( () => {
				OnButtonClick(numberIndex);
			});
			numberButtons[i] = numberButton;
		}
	}	
	
	void OnButtonClick (int index) {
		if (buttonsEnabled) {
			playButtonClickSound();
			// Wraps 9 back to 0. numberButtonSprites needs at least ten entries indexed by digit,
			// and the sprite is set on the Image of the button's first child.
			currentNumbers[index] = (currentNumbers[index] + 1) % 10;
			numberButtons[index].transform.GetChild(0).GetComponent<Image>().sprite = numberButtonSprites[currentNumbers[index]];
			if (checkForWin()) {
				buttonsEnabled = false;
				InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_6_EXPEDITION_PAPER);
				ClientDataVo.userData.UseItem(QuestItemType.LEVEL_6_EXPEDITION_PAPER);
				Completed();
			}
		}	
	}

	bool checkForWin () {
		for (int i = 0; i < NUMBERS_COUNT; i++) {
			if (winNumbers[i] != currentNumbers[i]) {
				return false;
			}
		}	
		return true;
	}

	void playButtonClickSound () {
		if (buttonClickSound != null) {
			AudioManager.PlaySound(buttonClickSound);
		}
	}

}
