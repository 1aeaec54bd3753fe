/*
 * A cabinet with ten buttons built at runtime from prefabs inside an instantiated panel. Pressing
 * them in the order held in WIN_BUTTON_INDEXES completes the task. Using the UV lamp item on the
 * screen, or opening after it was already used, swaps the background and button sprites for their
 * ultraviolet versions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LabCabinetTaskUI : CommonTaskUI
{
    private const int BUTTONS_COUNT = 10;
    public Transform buttonsPanelPrefab;
    public Button buttonPrefab;
    public AudioClip buttonClickSound;

    public Image background;
    public Sprite ultraVioletBG;
    public Sprite[] uvButtonImages = new Sprite[BUTTONS_COUNT];

    private Transform buttonsPanel;
    private Button[] buttons = new Button[BUTTONS_COUNT];

    private int[] WIN_BUTTON_INDEXES = new int[] { 8, 1, 5 };
    private int progress;

    private ClickListener clickListener;

    protected override void OnInit()
    {
        base.OnInit();

        clickListener = AddComponent<ClickListener>(transform);
        clickListener.clickCallback = OnScreenClick;

        // The panel must exist before parseButtons runs, because every button is parented to it.
        buttonsPanel = UnityEngine.Object.Instantiate(buttonsPanelPrefab);
        buttonsPanel.SetParent(transform, false);

        parseButtons();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        checkUltraVioletLight();
    }

    private void OnScreenClick()
    {
        var item = InventaryPanelUI.GetSelectedItem();

        if (item != null && item.type == QuestItemType.LEVEL_5_TECH_ROOM_UV_LAMP)
        {
            QuestTaskUI.instance.ItemUsed(item.type);
            checkUltraVioletLight();
        }
    }

    private void parseButtons()
    {
        for (int i = 0; i < BUTTONS_COUNT; ++i)
        {
            // A fresh copy for each pass: the for loop's variable is shared across iterations, so
            // a lambda capturing it would see 10 on every click.
            var index = i;
            Button button = UnityEngine.Object.Instantiate(buttonPrefab);
            button.transform.SetParent(buttonsPanel, false);
            button.onClick.AddListener(() => { OnButtonClick(index); });

            buttons[index] = button;
        }
    }

    private void checkUltraVioletLight()
    {
        if (ClientDataVo.userData.HasUsedItem( QuestItemType.LEVEL_5_TECH_ROOM_UV_LAMP))
        {
            background.sprite = ultraVioletBG;
          
            for (int i = 0; i < buttons.Length; ++i)
            {
                // Pairs each button with the sprite at the same index, so uvButtonImages needs all
                // ten entries.
                buttons[i].image.sprite = uvButtonImages[i];
            }
        }
    }

    private void OnButtonClick(int index)
    {
        // The sound plays only when a clip is set and the inherited started flag is true.
        if(buttonClickSound != null && started)
        {
            AudioManager.PlaySound(buttonClickSound, false, 1f, false, false);
        }

        // With {8, 1, 5}, presses 8 and 1 give progress 2. Pressing 8 again mismatches and zeroes
        // progress, but 8 then matches the first entry, so progress becomes 1. A wrong press that
        // is itself the first code digit starts a new attempt.
        if (isCorrectProgress(index))
        {
            if(++progress == WIN_BUTTON_INDEXES.Length)
            {
                Completed();
            }
        }
        else
        {
            progress = 0;
            if (isCorrectProgress(index))
            {
                progress++;
            }
        }
    }

    private bool isCorrectProgress(int index)
    {
        // The modulo keeps the index in range after progress reaches 3 on completion; a further
        // press is compared against the first entry again.
        return WIN_BUTTON_INDEXES[progress % WIN_BUTTON_INDEXES.Length] == index;
    }
}
