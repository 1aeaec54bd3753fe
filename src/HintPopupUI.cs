/*
 * Shows a panel that offers one hint, either for in-game currency or as a reveal. OnChildParse
 * matches children by name and attaches label and button components to them. OnInit wires the
 * button and starts the panel hidden. UpdatePanelInfo fills the price, body text and button label
 * from the stored hint and the user's currency. UpdateHint only stores the hint, so it must be
 * called before the panel opens or is localized for the text to show it. Accepting hides the panel
 * and then invokes acceptCallback.
 */
using System;
using UnityEngine;

public class HintPopupUI : PanelUI {
	private ButtonUI              showBtn;
	private LabelUI               priceLabel;
	private CashLabelUI           currencyLabel;
	private LabelUI               titleLabel;
	private LabelUI               textLabel;

	private HintDataVo            activeHint;

	public System.Action acceptCallback;

	protected override void OnInit () {
		base.OnInit ();

		// showBtn must already be assigned from the ShowButton child, or this line throws.
		showBtn.clickCallback = OnAcceptClick;

		visible = false;
	}

	protected override ChildrenParseResult OnChildParse (Transform child, int index) {
		switch (child.name) {
			case "TitleLabel":
				titleLabel = ClipUI.AddComponent <LabelUI> (child);

				return ChildrenParseResult.CONTINUE;
			case "PriceLabel":
				priceLabel = ClipUI.AddComponent <LabelUI> (child);

				return ChildrenParseResult.CONTINUE;
			case "CurrencyLabel":
				currencyLabel = ClipUI.AddComponent <CashLabelUI> (child);

				return ChildrenParseResult.CONTINUE;
			case "ShowButton":
				showBtn = ClipUI.AddComponent <ButtonUI> (child);

				return ChildrenParseResult.CONTINUE;
			case "TextLabel":
				textLabel = ClipUI.AddComponent <LabelUI> (child);

				return ChildrenParseResult.CONTINUE;
		}

		return base.OnChildParse (child, index);
	}

	public override void Localize () {
		base.Localize ();

		titleLabel.labelText = Locale.hint_popup_panel_label;

		UpdatePanelInfo ();
	}

	private void UpdatePanelInfo () {
		int     cash      = ClientDataVo.userData.gameCurrency;
		bool    hasUnlimitedItem = ClientDataVo.userData.hasUnlimitedItem;
		currencyLabel.UpdateCash (cash, hasUnlimitedItem);

		// With no hint stored, only the currency label refreshes; the price and text keep their
		// previous values.
		if (activeHint != null) {
			bool isHint = activeHint.isHintExist;


			if (isHint) {
				priceLabel.labelText = "0";
			} else {
				priceLabel.labelText = activeHint.price.ToString ();
			}

			// Example: cash 5, price 10, no existing hint and no unlimited item gives the receive
			// text. Raising cash to 10 switches to the show or skip text.
			if (cash >= activeHint.price || isHint || hasUnlimitedItem) {
				if (activeHint.skip) {
					textLabel.labelText = Locale.hint_popup_skip_text_show;
					showBtn.label       = Locale.hint_popup_skip_btn_label;
				} else {
					textLabel.labelText = Locale.hint_popup_text_show;
					showBtn.label       = Locale.hint_popup_show_btn_label;
				}
			} else {
				textLabel.labelText = Locale.hint_popup_text_receive;
				showBtn.label       = Locale.hint_popup_receive_btn_label;
			}
		}
	}

	protected override void OnOpen () {
		base.OnOpen ();

		UpdatePanelInfo ();
	}

	public void UpdateHint (HintDataVo hint) {
		activeHint = hint;
	}

	private void OnAcceptClick () {
		visible = false;

		if (acceptCallback != null) {
			acceptCallback ();
		}
	}
}
