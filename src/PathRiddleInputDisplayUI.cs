/*
 * Extends the basic input display with an active background bound by child name. isActive shows or
 * hides that background, and reading it returns the background's visibility. The display starts
 * inactive after init.
 */
using UnityEngine;

internal class PathRiddleInputDisplayUI : CommonInputDisplayUI
{
    private ImageUI activeBg;

    protected override void OnInit()
    {
        base.OnInit();
        // Starting inactive means PathRiddleTaskUI ignores key presses until clear makes the
        // display active.
        isActive = false;
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "ActiveBg": activeBg = AddComponent<ImageUI>(child); return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }

    }

    public bool isActive
    {
        get
        {
            return activeBg.visible;
        }
        set
        {
            activeBg.visible =  value;
        }
    }



}
