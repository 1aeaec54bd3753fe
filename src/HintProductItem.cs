//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// One store product whose buy button starts a purchase and reports success through
/// purchaseCallback.
/// </summary>
public class HintProductItem : ClipUI
{
    private ButtonUI buyButton = null;

    protected override void OnInit()
    {
        base.OnInit();

        buyButton.clickCallback = OnBuyClicked;
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        string name = child.name;

        switch (name)
        {
            case "BuyBtn":
                buyButton = ClipUI.AddComponent<ButtonUI>(child.transform);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }

    /// <summary>
    /// The product id sent to MobileHandler is this component's own name, so the scene object must
    /// be named after the store item. With no account id, a login alert opens with no callbacks. If
    /// the service is not loaded, the relogin action runs instead.
    /// </summary>
    private void OnBuyClicked()
    {
        if (MobileHandler.isServiceLoaded)
        {
            if (ClientDataVo.userData.accoundId == null || ClientDataVo.userData.accoundId == String.Empty)
            {
                Alert.Show2Button(Locale.login_required_title, Locale.login_required_text, Locale.login_required_confirm_button);
                return;
            }

            // Raised before the purchase starts and lowered in OnItemPurchased whatever the
            // outcome.
            Main.lockScreen = true;
            MobileHandler.PurchaseItem(name, OnItemPurchased);
        }
        else 
        {
            if (reloginCallback != null)
            {
                reloginCallback();
            }
        }
    }

    /// <summary>
    /// Statistics and purchaseCallback run only on success, while the screen lock is released in
    /// both cases.
    /// </summary>
    private void OnItemPurchased(string itemName, bool success)
    {
        if (success) 
        {
            MobileHandler.SendStatisticEvent("Shop", "Purchase", itemName);

            if (purchaseCallback != null) 
            {
                purchaseCallback(itemName);
            }
        }
        Main.lockScreen = false;
    }

    /// <summary>
    /// Shows the store's formatted price text as the button label.
    /// </summary>
    public void UpdateProductPrice(string localizedPrice) 
    {
        buyButton.label = localizedPrice;
    }

    public Action<string> purchaseCallback = null;

    public Action reloginCallback = null;

    public bool isButtonEnabled
    {
        get 
        {
            return buyButton.isEnabled;
        }
        set 
        {
            buyButton.isEnabled = value;
        }
    }
}
