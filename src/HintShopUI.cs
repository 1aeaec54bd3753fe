/*
 * Hint shop panel. Each child under Products becomes a HintProductItem whose buy and relogin
 * callbacks route back here. Opening the panel refreshes the currency label, advert area, button
 * states and localized prices, and hides the banner; closing shows the banner again. A relogin
 * locks the screen, reloads user data if the service is loaded, and unlocks when done. Watching an
 * advert needs a stored account id. A finished advert or a purchase closes the panel, and a
 * purchase also logs a statistics event and calls openHintPopupCallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using com.bririvex.common.vo;

public class HintShopUI : PanelUI {

	private CashLabelUI currencyLabel;

    private LabelUI titleLabel;

	private HintShopAdvertUI advertUI;

    /// <summary>
    /// Filled by OnProductParse during child parsing. The item object names are matched against
    /// store product names in UpdateProductList and UpdatePanelInfo.
    /// </summary>
    private List<HintProductItem> productList = new List<HintProductItem>();

    public Action openHintPopupCallback;

    protected override void OnInit() {

        base.OnInit ();

        visible = false;

		advertUI.showAdvCallback = OnAdvBtnClick;

        UpdateProductList();

    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index) {
        switch (child.name) {
		case "TitleLabel":
			titleLabel = AddComponent<LabelUI> (child);
			return ChildrenParseResult.CONTINUE;
		case "CurrencyLabel":
			currencyLabel = AddComponent <CashLabelUI> (child);
			return ChildrenParseResult.CONTINUE;
		case ("Products"):
			// Products has no named slots: every child of the Products node is parsed as an item.
			ParseChildrens(child, OnProductParse);
			return ChildrenParseResult.CONTINUE;
			case ("Advert"):
			advertUI = AddComponent<HintShopAdvertUI> (child);
			return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

    private void OnProductParse(Transform child) {

        HintProductItem item = AddComponent<HintProductItem>(child);

        item.purchaseCallback = ItemPurchaseCallback;

        item.reloginCallback = MakeLogin;

        productList.Add(item);

    }

    /// <summary>
    /// The screen stays locked until OnUserLoggedIn or OnRefreshUserData clears the lock.
    /// </summary>
    private void MakeLogin() {

        Main.lockScreen = true;

        MobileHandler.ReloginToMarket(OnUserLoggedIn);

    }

    private void OnUserLoggedIn() {

        Utils.DebugLog("> ShopUI OnUserLoggedIn");

        // If the service is not loaded, no reload happens and the lock is released at once.
        if (MobileHandler.isServiceLoaded) {

            ClientDataVo.userData.ReloadUserData(OnRefreshUserData);

        } else {

            Main.lockScreen = false;

        }

    }

    private void OnRefreshUserData() {

        UpdatePanelInfo();

        if (MobileHandler.isServiceLoaded) {

            // Either the advert-removal purchase or the unlimited item hides the banner, and the
            // screen size is then updated.
            if (ClientDataVo.userData.disableAdvertisements || ClientDataVo.userData.hasUnlimitedItem) {

                MobileHandler.HideBannder();

                Main.UpdateScreenSize();

            }

        }

        Main.lockScreen = false;

    }

	public override void Localize() {

		base.Localize ();

		titleLabel.labelText = Locale.hint_shop_panel_label;

	}

    protected override void OnOpen() {

        base.OnOpen ();

        // Update currency button state
        UpdatePanelInfo();

        MobileHandler.HideBannder();

    }

    protected override void OnClose() {

        base.OnClose ();

        MobileHandler.ShowBanner ();

    }

    public void UpdatePanelInfo() {

        int money = ClientDataVo.userData.gameCurrency;

        bool hasUnlimitedItem = ClientDataVo.userData.hasUnlimitedItem;

        currencyLabel.UpdateCash (money, hasUnlimitedItem);

		advertUI.UpdatePanelInfo();

        for (int i = 0; i < productList.Count; i++) {

            // The first pack stays buyable only while adverts are on and no unlimited item is
            // owned; every other pack is disabled only by the unlimited item. For example, with
            // adverts disabled and no unlimited item, hints_pack_0 is off and the other packs are
            // on.
            if (productList[i].name == "hints_pack_0") {

                productList[i].isButtonEnabled = !hasUnlimitedItem && !ClientDataVo.userData.disableAdvertisements;

            } else {

                productList[i].isButtonEnabled = !hasUnlimitedItem;

            }

        }

        UpdateProductList();

	}

    public void OnAdvBtnClick(){

        // An account id that is null or empty counts as not logged in. The alert passes no confirm
        // action, so it only informs the user.
        if (ClientDataVo.userData.accoundId == null || ClientDataVo.userData.accoundId == string.Empty) {

            Alert.Show2Button(Locale.login_required_title, Locale.login_required_text, Locale.login_required_confirm_button, null, null);

        } else {

            AdvertisementUI.ShowAdvertisement(AdvertisementCompleteResult);

        }

    }

    private void AdvertisementCompleteResult(ShowResult result){

        // Closes the panel whatever the ShowResult is.
        Close ();

    }

    private void ItemPurchaseCallback(string itemName) {

        Close();

        // The event label combines the current level and the active hint id; for example, level 3
        // and hint 7 give Level_3_Hint_7.
        if (HintUI.activeHintData != null) {
            MobileHandler.SendStatisticEvent("Shop", "Purchase", "Level_" + ClientDataVo.userData.currentLevel 
                + "_Hint_" + HintUI.activeHintData.hintId);
        }

        if (openHintPopupCallback != null) {

            openHintPopupCallback();

        }

    }

    /// <summary>
    /// Matches each store product to items by name and sets that item's localized price. Unmatched
    /// names are skipped, and a null product list leaves all prices untouched.
    /// </summary>
    private void UpdateProductList() {

        Utils.DebugLog("> HintShopUI UpdateProductList:");

        List<ProductInfoVo> productInfoList = MobileHandler.GetProducts();

        if (productInfoList != null) {

            for (var i = 0; i < productInfoList.Count; ++i) {

                Utils.DebugLog("> HintShopUI UpdateProduct Info: " + productInfoList[i].productName + " localizedPrice: " + productInfoList[i].localizedPrice);

                for (int j = 0; j < productList.Count; j++) {

                    if (productInfoList[i].productName == productList[j].name) {

                        productList[j].UpdateProductPrice(productInfoList[i].localizedPrice);
                    }
                }

            }

        }

    }

}
