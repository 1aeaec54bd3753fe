/*
 * A pin-code keypad that accepts any entry of correctCodes. It shows an exit card once the
 * requireLock image is no longer visible.
 */
using UnityEngine;

internal class PinCodeTaskUI : KeyBoardTaskUI
{
    public string[] correctCodes;

    private ImageUI exitCard;

    protected override void OnInit()
    {
        base.OnInit();

        requireLock.itemUseCallback = OnItemUsed;
        // Called once at init so the card matches the lock's current visibility. After that, the
        // lock's item-use callback keeps it in step after every use.
        OnItemUsed();
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "ExitCard": exitCard = AddComponent<ImageUI>(child); return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }

    }

    private void OnItemUsed()
    {
        exitCard.visible = !requireLock.visible;
    }

    protected override bool isValueCorrect
    {
        get
        {
            for (int i = 0; i < correctCodes.Length; ++i)
            {
                if (displayUI.text == correctCodes[i]) return true;
            }

            return false;
        }
    }

   
}
