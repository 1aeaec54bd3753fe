/*
 * A word lock of nine letter buttons that share one sprite holder. Each button change checks that
 * the player holds the password paper item and that the letters spell openWord. If both hold, the
 * buttons and the close button are disabled and completion starts. Completion resets the letters,
 * and destruction releases the sprite references. Subclasses can override the item check, the word
 * and the condition.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorLockTaskUI : CommonTaskUI
{
    protected ImageStateButtonUI[] letterBtnList = new ImageStateButtonUI[9];
    protected SpriteHolder letterHolder;


    protected override void OnInit()
    {
        base.OnInit();
        for (int i = 0; i < letterBtnList.Length; i++)
        {
            // Every button is given the shared holder parsed from the SpriteHolder child.
            letterBtnList[i].spriteHolder = letterHolder;
            letterBtnList[i].isEnabled = true;
        }
        Reset();
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "SpriteHolder":
                letterHolder = child.GetComponent<SpriteHolder>();
                return ChildrenParseResult.CONTINUE;
            case "Buttons":
                ParseChildrens(child, GetButtonItem);
                return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }
    }

    protected virtual void GetButtonItem(Transform child)
    {
        var btn = AddComponent<LetterButtonUI>(child);
        btn.clickCallback = OnButtonChange;
        // Button indexes are one-based, so index 1 fills slot 0.
        letterBtnList[btn.index - 1] = btn;
    }

    protected void OnButtonChange()
    {
        // Without the required item, no letter change can complete the lock.
        if (!allowToOpen)
        {
            return;
        }
        
        if (!isConditionComplete)
        {
            return;
        }
        for (int i = 0; i < letterBtnList.Length; i++)
        {
            letterBtnList[i].isEnabled = false;
        }
        closeButton.isEnabled = false;
        Completed();
    }

    virtual protected bool isConditionComplete
    {
        get
        {
            // Only the first openWord.Length buttons are compared; the default word has nine
            // letters, so that covers every button.
            for (int i = 0; i < openWord.Length; i++)
            {
                // The cast relies on each slot holding a LetterButtonUI, as GetButtonItem creates.
                if (openWord[i] != (letterBtnList[i] as LetterButtonUI).character)
                {
                    return false;
                }
            }
            return true;
        }
    }

    virtual protected void Reset()
    {
        for (int i = 0; i < letterBtnList.Length; i++)
        {
            // A LetterButtonUI resets to the letter at its index minus one, so slot 0 starts on
            // 'S'. This only takes effect once its sprite holder is set, as OnInit does before
            // calling Reset.
            letterBtnList[i].Reset();
            letterBtnList[i].isEnabled = true;
        }
        // Re-enables the close button that OnButtonChange disabled on success.
        closeButton.isEnabled = true;
    }

    protected override void TaskCompleted()
    {
        base.TaskCompleted();
        Reset();
    }

    protected override void OnObjectDestroy()
    {
        for (int i = 0; i < letterBtnList.Length; i++)
        {
            letterBtnList[i].spriteHolder = null;
        }
        // The shared holder is cleared only after every button has dropped its reference to it.
        letterHolder.ClearList();
        letterHolder = null;
        base.OnObjectDestroy();
    }

    virtual protected bool allowToOpen
    {
        get { return ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_PASSWORD_PAPER); }
    }

    virtual protected string openWord
    {
        get { return "KUROITVAS"; }
    }
}
