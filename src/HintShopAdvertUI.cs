//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// Advert section of the hint shop.
/// </summary>
public class HintShopAdvertUI : ClipUI 
{
    private AdvertDisabledUI disableAdvertUI = null;
    private AdvertEnabledUI enabledAdvertUI = null;
    /// <summary>
    /// Time of the last advert, taken from hintTs; the limit lasts four hours from this point. It
    /// keeps its default when hintTs is zero.
    /// </summary>
    private DateTime advDate;

    protected override void OnInit () 
    {
        base.OnInit();
    }

    protected override ChildrenParseResult OnChildParse (Transform child, int index) 
    {
        switch (child.name) 
        {
            case "Enabled":
                enabledAdvertUI = ClipUI.AddComponent<AdvertEnabledUI>(child);
                return ChildrenParseResult.CONTINUE;
            case "Disabled":
                disableAdvertUI = ClipUI.AddComponent<AdvertDisabledUI>(child);
                return ChildrenParseResult.CONTINUE;
        }
        
        return base.OnChildParse (child, index);
    }

    /// <summary>
    /// On each update while the limit panel is shown, formats the remaining wait as two-digit
    /// hours, minutes and seconds. For example, 1 hour 5 minutes 30 seconds left gives 01:05:30.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (disableAdvertUI.visible) 
        {
            DateTime current = DateTime.UtcNow;
            TimeSpan diff = this.advDate.AddHours(4).Subtract(current);
            string timer = string.Empty;

            if (diff.Hours <= 9) 
            {
                timer += "0" + diff.Hours.ToString() + ":";
            }
            else 
            {
                timer += diff.Hours.ToString() + ":";
            }

            if (diff.Minutes <= 9) 
            {
                timer += "0" + diff.Minutes.ToString() + ":";
            }
            else 
            {
                timer += diff.Minutes.ToString() + ":";
            }

            if (diff.Seconds <= 9) 
            {
                timer += "0" + diff.Seconds.ToString();
            }
            else 
            {
                timer += diff.Seconds.ToString();
            }

            // Once the four hours have passed, UpdatePanelInfo clears the counters and switches
            // back to the advert button instead of writing a timer.
            if (diff.Ticks <= 0)
            {
                UpdatePanelInfo();
            }
            else
            {
                disableAdvertUI.UpdateTimer(timer);
            }                
        }
    }

    /// <summary>
    /// hintTs is read as ticks and compared with UTC now. An expired window resets hintTs and
    /// watchedAdverts to zero, and a zero hintTs counts as no adverts watched. For example, 6
    /// adverts watched inside the window with lastCompletedLevel 2 reach the limit of 6, so the
    /// disabled panel shows.
    /// </summary>
    public void UpdatePanelInfo() 
    {
        int currentWatchedCount = 0;

        long advLastShowed = ClientDataVo.userData.hintTs;

        if (advLastShowed != 0) 
        {
            DateTime current = DateTime.UtcNow;
            this.advDate = new DateTime(advLastShowed);

            if (this.advDate.AddHours(4).Subtract(current).Ticks <= 0) 
            {
                ClientDataVo.userData.hintTs = 0;
                ClientDataVo.userData.watchedAdverts = 0;
                currentWatchedCount = 0;
            }
            else
            {
                currentWatchedCount = ClientDataVo.userData.watchedAdverts;
            }
        }

        if (currentWatchedCount < getAllowedVideoCount()) 
        {
            enabledAdvertUI.visible = true;
            disableAdvertUI.visible = false;
        }
        else 
        {
            enabledAdvertUI.visible = false;
            disableAdvertUI.visible = true;
        }
    }

    /// <summary>
    /// Allows four adverts before the first level is completed and six after it.
    /// </summary>
    private int getAllowedVideoCount() 
    {
        return ClientDataVo.userData.lastCompletedLevel < 1 ? 4 : 6;
    }

    public Action showAdvCallback
    {
        set
        {
            enabledAdvertUI.showAdvCallback = value;
        }
    }
}
