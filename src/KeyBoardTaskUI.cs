/*
 * A ten-digit keypad task. Child names bind the display, the number buttons, and the clear and
 * enter buttons. Digits append to the display and clear empties it. Enter checks isValueCorrect,
 * which subclasses override; on a match it locks the keypad, marks the display correct and calls
 * Completed. TaskCompleted resets the display and unlocks the buttons.
 */
using UnityEngine;

internal class KeyBoardTaskUI : CommonTaskUI
{
    protected InputDisplayUI displayUI;
    protected ButtonUI enterButton;
    protected ButtonUI clearButton;
    /// <summary>
    /// Ten slots, filled by each button's index, so indices 0 to 9 must each appear once.
    /// </summary>
    protected IndexButtonUI[] numberButtons = new IndexButtonUI[10];

    protected override void OnInit()
    {
        base.OnInit();

        // Clear calls the display directly, so displayUI must already be bound when OnInit reaches
        // here.
        clearButton.clickCallback   = displayUI.ClearText;
        enterButton.clickCallback   = EnterBtnClicked;

        Reset();
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "Display"          : displayUI     = AddComponent<InputDisplayUI>  (child);    return ChildrenParseResult.CONTINUE;
            case "NumberButtons"    : ParseChildrens(child, ParseNumberButtons);                return ChildrenParseResult.CONTINUE;
            case "ClearButton"      : clearButton   = AddComponent<ButtonUI>        (child);    return ChildrenParseResult.CONTINUE;
            case "EnterButton"      : enterButton   = AddComponent<ButtonUI>        (child);    return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }
        
    }

    private void ParseNumberButtons(Transform child)
    {
        IndexButtonUI indexButton = AddComponent<IndexButtonUI>(child);
        indexButton.indexButtonClickCallback = NumberClickCallback;
        numberButtons[indexButton.index] = indexButton;
    }

    private void NumberClickCallback(int index)
    {
        // Indices 0 to 9 always become a single character, so each press adds one digit within the
        // display's cap.
        displayUI.AppendText(index.ToString());
    }

    private void EnterBtnClicked()
    {
        // A wrong entry does nothing: the text stays and the display keeps its current state.
        if (isValueCorrect)
        {
            LockButtons(true);
            displayUI.isCorrect = true;
            Completed();
        }
    }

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

    /// <summary>
    /// Sets the display to the incorrect look and empties it, then enables every button.
    /// </summary>
    private void Reset()
    {
        displayUI.ClearText();
        displayUI.isCorrect = false;
        LockButtons(false);
    }

    private void LockButtons(bool value)
    {
        for (int i = 0; i < numberButtons.Length; ++i)
        {
            // An empty slot throws here, so all ten number buttons must have been parsed.
            numberButtons[i].isEnabled = !value;
        }

        clearButton.isEnabled       = !value;
        enterButton.isEnabled       = !value;
    }

    
}
