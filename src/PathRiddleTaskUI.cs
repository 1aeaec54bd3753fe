/*
 * A 23-key riddle keypad that maps each button index to a character in VALUES and compares the
 * typed text with correctCode. Input is accepted only while the display is active, which clear
 * switches on. Enter requires the printed photopaper and deactivates the display. On a match it
 * locks the keys, consumes the item and completes the task.
 */
using UnityEngine;

internal class PathRiddleTaskUI : CommonKeyBoardTaskUI
{
    private const int NUMBER_BUTTONS_COUNT = 23;
    private const int DISPLAY_MAX_LENGHT = 5;
    public string correctCode;
    private string[] VALUES = new string[] { "D", "3", "B", "I", "8", "5", "Z", "9", "R", "U", "F", "A", "J", "0", "1", "M", "Q", "G", "2", "Y", "6", "7", "S" };

    public PathRiddleTaskUI()
    {
        // Allocated in the constructor so the array exists before child parsing fills it.
        numberButtons = new IndexButtonUI[NUMBER_BUTTONS_COUNT];
    }

    protected override bool isValueCorrect
    {
        get
        {
                return displayUI.text == correctCode;
        }
    }
    
    protected override void NumberClickCallback(int index)
    {
        // The five-character cap is checked alongside the display's own maxLength. Keys do nothing
        // while the display is inactive.
        if (displayUI.text.Length < DISPLAY_MAX_LENGHT && displayUI.isActive)
        {
            displayUI.AppendText(VALUES[index]);
        }
    }

    protected override void EnterBtnClicked()
    {
        if (ClientDataVo.userData.HasItem(QuestItemType.LEVEL_5_LAB_PHOTOPAPER_PRINTED))
        {
            // The display is deactivated even on a wrong code, so the player must press clear
            // before typing again.
            displayUI.isActive = false;

            if (isValueCorrect)
            {
                LockButtons(true);

                InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_5_LAB_PHOTOPAPER_PRINTED);
                ClientDataVo.userData.UseItem(QuestItemType.LEVEL_5_LAB_PHOTOPAPER_PRINTED);

                Completed();
            }
        }

    }

    protected override void ClearBtnClicked()
    {
        base.ClearBtnClicked();
        displayUI.isActive = true;
        LockButtons(false);
    }

    protected override void LockButtons(bool value)
    {
        base.LockButtons(value);
        // Clear stays enabled even after a correct code locks every other button.
        clearButton.isEnabled = true;
    }
}
