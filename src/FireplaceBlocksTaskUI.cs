/*
 * A sequence puzzle on sixteen index buttons. Each click disables the pressed button and compares
 * its index with the expected entry of winCombination. Once as many clicks as the combination
 * holds have been made, the remaining buttons are locked. The task then either completes or resets
 * after half a second. OnOpen resets, which restarts the count and re-enables every button through
 * a coroutine.
 */
using UnityEngine;
using System.Collections;

public class FireplaceBlocksTaskUI : CommonTaskUI
{
    private int nextButtonIndex;
    /// <summary>
    /// Its length sets how many clicks make one round, and each entry must be a valid button index
    /// below 16.
    /// </summary>
    private int[] winCombination = new int[] { 0, 8, 14, 1, 10, 6, 9, 3 };

    /// <summary>
    /// Each button's index chooses its slot. All sixteen slots must be filled, or LockButtons and
    /// the coroutine throw.
    /// </summary>
    private IndexButtonUI[] numberButtons = new IndexButtonUI[16];

    private bool win;

    protected override void OnOpen()
    {
        base.OnOpen();
        reset();
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "NumberButtons":
                ParseChildrens(child, ParseNumberButtons);
                return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }

    }

    private void ParseNumberButtons(Transform child)
    {
        IndexButtonUI indexButton = AddComponent<IndexButtonUI>(child);
        indexButton.indexButtonClickCallback = NumberClickCallback;
        indexButton.enabledButtonVisibility = 0;
        indexButton.disabledButtonVisibility    = 1;
        numberButtons[indexButton.index] = indexButton;
    }

    private void NumberClickCallback(int index)
    {
        numberButtons[index].isEnabled = false;

        // win starts true in reset, and &= makes a single mismatch stick for the rest of the
        // round. Pressing 0 then 5, for example, compares 8 with 5 and sets win to false.
        win &= winCombination[nextButtonIndex] == index;

        // The counter is incremented before the modulo: the eighth click makes it 8, and 8 % 8 is
        // 0, which ends the round.
        if (++nextButtonIndex % winCombination.Length == 0)
        {
            // Only still-enabled buttons are locked, so the ones already pressed stay in their
            // disabled look.
            LockButtons(true);

            if (win)
            {
                finishTask();
            }
            else
            {
                reset(0.5f);
            }
            
        }
    }

    private void finishTask()
    {
        Completed();
    }

    protected override void TaskCompleted()
    {
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_8_HOT_CUP);
        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_8_FIREPLACE_PAPER);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_8_HOT_CUP);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_8_FIREPLACE_PAPER);

        showMessge(89);
    }

    /// <summary>
    /// The counter and flag reset at once, but the buttons come back on only after the delay,
    /// inside the coroutine.
    /// </summary>
    private void reset(float delay = 0)
    {
        StartCoroutine(start(delay));
        nextButtonIndex = 0;
        win = true;
    }

    private void LockButtons(bool value)
    {
        for (int i = 0; i < numberButtons.Length; ++i)
        {
            if (numberButtons[i].isEnabled) numberButtons[i].lockButton(value);
        }
    }

    /// <summary>
    /// Waits for the delay, then sets every button enabled, including those pressed during the last
    /// round.
    /// </summary>
    IEnumerator start(float delay)
    {
        yield return new WaitForSeconds(delay);

        for (int i = 0; i < numberButtons.Length; ++i)
        {
            numberButtons[i].isEnabled = true;
        }
    } 
}
