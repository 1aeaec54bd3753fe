/*
 * Base class for keypad tasks. Child parsing binds the display, the number buttons, and the clear
 * and enter buttons by name, and OnInit hooks the clear and enter callbacks onto them. By default
 * a number press appends its index as text, clear empties the display, and enter does nothing.
 * Subclasses override isValueCorrect, EnterBtnClicked, the callbacks and LockButtons. Reset clears
 * the display and unlocks every button, and it runs at init and again on TaskCompleted.
 */
using UnityEngine;

internal class CommonKeyBoardTaskUI : CommonTaskUI
{
    /// <summary>
    /// Never allocated here: a subclass must assign the array before children are parsed
    /// (PathRiddleTaskUI does so in its constructor), or indexing it in ParseNumberButtons throws.
    /// </summary>
    protected IndexButtonUI[] numberButtons;
    protected PathRiddleInputDisplayUI displayUI;
    protected ButtonUI enterButton;
    protected ButtonUI clearButton;

    protected override void OnInit()
    {
        base.OnInit();

        // The buttons must already be bound when this runs; otherwise assigning the callbacks
        // throws.
        clearButton.clickCallback   = ClearBtnClicked;
        enterButton.clickCallback   = EnterBtnClicked;

        // Reset touches displayUI and every numberButtons slot, so each slot must hold a button by
        // now.
        Reset();
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "Display"          : displayUI     = AddComponent<PathRiddleInputDisplayUI>(child);    return ChildrenParseResult.CONTINUE;
            case "NumberButtons"    : ParseChildrens(child, ParseNumberButtons);                        return ChildrenParseResult.CONTINUE;
            case "ClearButton"      : clearButton   = AddComponent<ButtonUI>(child);                    return ChildrenParseResult.CONTINUE;
            case "EnterButton"      : enterButton   = AddComponent<ButtonUI>(child);                    return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }

    }

    private void ParseNumberButtons(Transform child)
    {
        IndexButtonUI indexButton = AddComponent<IndexButtonUI>(child);
        indexButton.indexButtonClickCallback = NumberClickCallback;
        // The slot is chosen by the button's own index, so indices must lie inside the array; a
        // duplicate index overwrites the earlier button.
        numberButtons[indexButton.index] = indexButton;
    }

    protected virtual void NumberClickCallback(int index)
    {
        displayUI.AppendText(index.ToString());
    }

    protected virtual void ClearBtnClicked()
    {
        displayUI.ClearText();
    }

    /// <summary>
    /// Returns false, so no entry counts as correct until a subclass overrides it.
    /// </summary>
    protected virtual bool isValueCorrect
    {
        get
        {
            return false;
        }
    }

    protected override void TaskCompleted()
    {
        Reset();
    }

    protected virtual void Reset()
    {
        displayUI.ClearText();
        LockButtons(false);
    }

    protected virtual void EnterBtnClicked()
    {
      
    }

    /// <summary>
    /// true disables and false enables; each helper writes the inverse into isEnabled.
    /// </summary>
    protected virtual void LockButtons(bool value)
    {
        LockNumberButtons(value);
        LockClearButton(value);
        LockEnterButton(value);
    }

    protected void LockNumberButtons(bool value)
    {
        // An empty slot makes this throw, so every index in the array needs a parsed button.
        for (int i = 0; i < numberButtons.Length; ++i)
        {
            numberButtons[i].isEnabled = !value;
        }
    }

    protected void LockClearButton(bool value)
    {
        clearButton.isEnabled = !value;
    }

    protected void LockEnterButton(bool value)
    {
        enterButton.isEnabled = !value;
    }
}
