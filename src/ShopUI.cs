/*
 * Scene-level shop host. OnInit stores the instance in a static field so ShowShop can open the
 * hint shop from anywhere, and the completion callback runs when the hint shop closes. With no
 * instance, ShowShop calls the callback at once.
 */
using System;
using UnityEngine;

public class ShopUI : ClipUI {

	private HintShopUI hintShopUI;

    private Action shopCloseCallback;

    private static ShopUI instance;

    protected override void OnInit() {

        base.OnInit();

        instance = this;

        visible = true;

        hintShopUI.closePanelCallback = OnShopClosed;

    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index) {

        switch (child.name) {

		case ("HintShop"):

			hintShopUI = AddComponent<HintShopUI> (child);

			return ChildrenParseResult.CONTINUE;

		}

		return base.OnChildParse (child, index);

	}

    public void OpenShop(Action completeCallback) {

        shopCloseCallback = completeCallback;

		hintShopUI.Open();

    }

    private void OnShopClosed() {

        if (shopCloseCallback != null) {

            // The field is cleared before the call, so a callback that reopens the shop keeps its
            // new callback.
            Action tempCallback  = shopCloseCallback;

            shopCloseCallback = null;

            tempCallback();

        }

    }

    public static void ShowShop(Action completeCallback) {
        
        if (instance != null) {

            instance.OpenShop(completeCallback);

        } else {

            completeCallback();

        }

    }

}
