/*
 * A symbol lock in which each button's value picks a background sprite, and success needs the
 * values to equal openCode. The top panel and backgrounds are hidden while the required-item
 * screen is visible, and they are refreshed when an item is used or the panel opens. Completion
 * consumes the LEVEL_7_PRINTED_PAPER item.
 */
using UnityEngine;
using UnityEngine.UI;

public class SymbolsTaskUI : CodeButtonTaskUI
{
    public Sprite[] backgroundImageTypes;
    public Image[] backgroundImages;

    public Image topPanel;

    /// <summary>
    /// Values go up to 31, so backgroundImageTypes needs at least 32 sprites.
    /// </summary>
    private int[] openCode = new int[] { 31, 29, 6, 24 };
    private string defaultCode = "0000";

    protected override void OnInit()
    {
        base.OnInit();
        // Using a required item immediately re-evaluates whether the symbols should be shown.
        requireLock.itemUseCallback = updateMissedParts;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        updateMissedParts();
    }

    private void updateMissedParts()
    {
        // Hidden exactly while the required-item screen is showing.
        topPanel.enabled = !requireLock.visible;
        for (int i = 0; i < buttons.Length; i++)
        {
            backgroundImages[i].enabled = !requireLock.visible;
        }
    }

    protected override void Reset()
    {
        base.Reset();

        if (buttons != null)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].currentValue = Utils.CharToNumber(defaultCode[i]);
            }
            updateBackgroundImages();
        }
    }

    protected override bool GetResultStatus()
    {
        // The backgrounds are redrawn first, so the clicked value is shown even when the code is
        // wrong.
        updateBackgroundImages();

        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].currentValue != openCode[i])
            {
                return false;
            }
        }

        return true;
    }

    private void updateBackgroundImages()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each value is used directly as the sprite index, so value 6 shows the seventh
            // sprite.
            backgroundImages[i].sprite = backgroundImageTypes[buttons[i].currentValue];
        }
    }

    protected override void TaskCompleted()
    {
        base.TaskCompleted();
        // The item is consumed here, after the step has been recorded and the buttons reset,
        // rather than inside GetResultStatus.
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_7_PRINTED_PAPER);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_7_PRINTED_PAPER);
    }
}
