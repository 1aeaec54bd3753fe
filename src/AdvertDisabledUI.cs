//$relocale utf8

using UnityEngine;

/// <summary>
/// Panel shown while the advert limit is reached.
/// </summary>
public class AdvertDisabledUI : ClipUI
{
    /// <summary>
    /// Filled once by Localize with the limit message, so the TextLabel child must have been found
    /// before Localize runs.
    /// </summary>
    private LabelUI textLabel = null;
    /// <summary>
    /// Shows the remaining wait. HintShopAdvertUI calls UpdateTimer on every update while this
    /// panel is visible.
    /// </summary>
    private LabelUI timerLabel = null;

    protected override void OnInit () 
    {
        base.OnInit();
    }

    protected override ChildrenParseResult OnChildParse (Transform child, int index) 
    {
        switch (child.name) 
        {
            case "TextLabel":
                textLabel = ClipUI.AddComponent<LabelUI>(child);
                return ChildrenParseResult.CONTINUE;

            case "TimerLabel":
                timerLabel = ClipUI.AddComponent<LabelUI>(child);
                return ChildrenParseResult.CONTINUE;
        }
        
        return base.OnChildParse (child, index);
    }

    public override void Localize()
    {
        base.Localize();

        textLabel.labelText = Locale.hint_shop_advert_limit;
    }

    /// <summary>
    /// Takes text that is already formatted, such as 01:05:30, and writes it as is.
    /// </summary>
    public void UpdateTimer(string text) 
    {
        timerLabel.labelText = text;
    }
}
