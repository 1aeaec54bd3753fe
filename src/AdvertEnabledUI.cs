//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// Panel with the button that shows an advert.
/// </summary>
public class AdvertEnabledUI : ClipUI
{
    private ButtonUI advertBtn = null;

    protected override ChildrenParseResult OnChildParse (Transform child, int index) 
    {
        switch (child.name) 
        {
            case "AdvButton":
                advertBtn = ClipUI.AddComponent<ButtonUI>(child);
                return ChildrenParseResult.CONTINUE;
        }
        
        return base.OnChildParse (child, index);
    }

    public override void Localize()
    {
        base.Localize();

        advertBtn.label = Locale.hint_popup_show_btn_label;
    }

    /// <summary>
    /// This is write-only and forwards the action straight to the button's click callback, so it
    /// must be set after OnChildParse has found AdvButton. HintShopAdvertUI passes its own
    /// showAdvCallback through here.
    /// </summary>
    public Action showAdvCallback 
    {
        set 
        {
            advertBtn.clickCallback = value;
        }
    }
}
