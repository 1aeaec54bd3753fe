/*
 * Links the game to the phone services for sign-in, saved games, billing, banner ads and
 * analytics. Initialize stores the ad button, whose visibility then follows the banner, and signs
 * in. The player id from sign-in gates saved-game loads and saves through isServiceLoaded.
 * Purchases and restores grant items through ClientDataVo.userData, so it must be loaded first.
 */
using System;
using System.Collections.Generic;
using com.bririvex.common.vo;
using StandIn.Phone;

public class MobileHandler
{
	private static ButtonUI adButton = null;

	private static string _playerId = null;

	private static string lastSave = null;

	private static bool _isSavesLoaded = false;

	public void Initialize(Action onInited, ButtonUI adButton) {
		MobileHandler.adButton = adButton;
		if (adButton != null) {
			adButton.clickCallback = OnAdButtonClick;
			adButton.visible = Banner.Shown;
		}
		SignIn();
		if (onInited != null)
			onInited();
	}

	public void ChangedPauseState(bool paused) {
		Analytics.Send("App", paused ? "Pause" : "Resume", string.Empty);
	}

	private static void OnAdButtonClick() {
		ShopUI.ShowShop(null);
	}

	private static void SignIn() {
		_playerId = Device.SignIn();
		Utils.DebugLog("> MobileHandler signed in: " + _playerId);
	}

	#region Saved games
	public static void LoadSavedGames(Action callback) {
		// Without a player id nothing is loaded and isSavesLoaded stays false, yet the callback
		// still runs, so callers must check isSavesLoaded before trusting GetLastSave.
		if (isServiceLoaded) {
			lastSave = SavedGames.Load(playerId);
			_isSavesLoaded = true;
		}
		if (callback != null)
			callback();
	}

	public static string GetLastSave() {
		return lastSave;
	}

	public static void SaveGameData(string data, Action callback) {
		if (isServiceLoaded) {
			SavedGames.Save(playerId, data);
			// Keeps the written data so GetLastSave returns it without another load.
			lastSave = data;
		}
		if (callback != null)
			callback();
	}
	#endregion

	#region Billing
	public static List<ProductInfoVo> GetProducts() {
		List<ProductInfoVo> products = new List<ProductInfoVo>();
		foreach (KeyValuePair<string, string> product in Billing.Products)
			products.Add(new ProductInfoVo { productName = product.Key, localizedPrice = product.Value });
		return products;
	}

	public static void PurchaseItem(string productId, Action<string, bool> callback) {
		// A refused purchase reports false at once; an accepted one reports true only when
		// userData has applied the item and calls back.
		if (!Billing.Purchase(productId)) {
			callback(productId, false);
			return;
		}
		if (Billing.IsConsumable(productId))
			Billing.Consume(productId);
		ClientDataVo.userData.ItemPurchaseCompleted(productId, true, () => callback(productId, true));
	}

	public static void CheckConsumableItems() {
		// Walks a copy of Billing.Owned, since the loop consumes items while going through it.
		foreach (string sku in Billing.Owned.ToArray()) {
			if (Billing.IsConsumable(sku)) {
				Billing.Consume(sku);
				ClientDataVo.userData.ItemPurchaseCompleted(sku, true, null);
			}
		}
	}

	public static void RestorePurchases(Action callback) {
		UserDataVo user = ClientDataVo.userData;
		// Only these two packs are restored, each skipped when the user's matching flag is already
		// set.
		if (Billing.Owned.Contains("hints_pack_unlim") && !user.hasUnlimitedItem)
			user.ItemPurchaseCompleted("hints_pack_unlim", true, null);
		if (Billing.Owned.Contains("hints_pack_0") && !user.disableAdvertisements)
			user.ItemPurchaseCompleted("hints_pack_0", true, null);
		if (callback != null)
			callback();
	}

	public static void ReloginToMarket(Action callback) {
		SignIn();
		if (callback != null)
			callback();
	}
	#endregion

	#region Banner & statistics
	public static void ShowBanner() {
		UserDataVo user = ClientDataVo.userData;
		// No banner is shown to users with ads disabled or the unlimited pack; before user data is
		// loaded, the banner is shown.
		if (user != null && (user.disableAdvertisements || user.hasUnlimitedItem))
			return;
		SetBanner(true);
	}

	public static void HideBannder() {
		SetBanner(false);
	}

	private static void SetBanner(bool show) {
		Banner.Show(show);
		if (adButton != null)
			adButton.visible = show;
	}

	public static void SendStatisticEvent(string category, string action, string label) {
		Analytics.Send(category, action, label);
	}
	#endregion

	public static void LoadLocaleCode(Action<string> callback) {
		callback(Device.LanguageCode);
	}

	public static bool isServiceLoaded {
		get {
			return !string.IsNullOrEmpty(_playerId);
		}
	}

	public static bool isSavesLoaded {
		get {
			return _isSavesLoaded;
		}
	}

	public static string playerId {
		get {
			return _playerId;
		}
	}

	public static string deviceId {
		get {
			return Device.Id;
		}
	}

	public static float bannerHeight {
		get {
			return Banner.Height;
		}
	}
}
