using System.Collections.Generic;
using System.Linq;
using StandIn;
using StandIn.Phone;
using UnityEngine;
using Xunit;

// Saved progress, the wallet, online reports, promo code, locale, account, social links, UI services, audio.
[Collection("Host")]
public class DataOnlineTests
{
	/// <summary>
	/// Name of the PlayerPrefs entry the wallet test reads: an MD5 of a fixed prefix joined to the
	/// player id that Device.SignIn answers.
	/// </summary>
	static readonly string WalletKey = MD5Wrapper.Md5Sum("secureData" + Device.SignIn());
	/// <summary>
	/// Password for AES.Encrypt, so that a hand-made cloud save can be read by the game; like
	/// WalletKey, it includes the signed-in player id.
	/// </summary>
	static readonly string CloudPass = MD5Wrapper.Md5Sum("YOUR_SECURE_DATA_PASSWORD" + Device.SignIn());

	[Fact]
	public void ProgressSurvivesARestart()
	{
		Play.Start();
		Play.EnterLevel(1);
		Play.Tap("PhoneCupboard/OpenButton");
		Play.Tap("HairPin");
		Play.Tap("ItemsGrid/ItemToggle(Clone)");
		Play.Tap("Drawer/OpenButton");
		Play.Tap("PaperKnife");
		UserDataVo user = ClientDataVo.userData;
		// The quest step and the cached value are set straight on the user data rather than
		// through the UI, to check that these are stored too.
		user.QuestCompleted(QuestStep.LEVEL_1_STEP_TOOLBOX);
		user.WriteCachedParam(CachedParam.LEVEL_3_POOL_BALL_1, "45");
		// Five simulated seconds in the level, so levelTime must still be at least 5 after the
		// restart.
		Host.RunSeconds(5);
		Play.Tap("TopMenu/SettingsButton");
		Play.Tap("SettingsPanel/QuitBtn");
		Play.Tap("Alert2Button/OkButton");
		// A restart over the stored data; the level has to be entered again from the menu before
		// its state is checked.
		Play.Start(false);
		Play.Tap("PlayButton");
		Play.Tap("Level_1");
		user = ClientDataVo.userData;
		Assert.True(user.HasItem(QuestItemType.LEVEL_1_PAPER_KNIFE));
		Assert.True(Play.Shown("ItemsGrid/ItemToggle(Clone)"));
		Assert.True(user.HasUsedItem(QuestItemType.LEVEL_1_HAIR_PIN));
		Assert.True(user.isQuestStepCompleted(QuestStep.LEVEL_1_STEP_TOOLBOX));
		Assert.Equal("45", user.GetCachedParam(CachedParam.LEVEL_3_POOL_BALL_1, ""));
		Assert.True(user.levelTime >= 5);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WalletEncryptedTamperedStartsFromZeroCloudWins()
	{
		Play.Start();
		Play.EnterLevel(1);
		Billing.TestPurchaseSucceeds = true;
		// A successful test purchase of hints_pack_8 adds 8 to the wallet, as the first restart
		// below confirms.
		Play.Tap("Main/AdButton");
		Play.Tap("hints_pack_8/BuyBtn");
		string stored = PlayerPrefs.GetString(WalletKey);
		// The stored wallet must not show its field names as plain text.
		Assert.DoesNotContain("gameCurrency", stored);
		Play.Start(false);
		Assert.Equal(8, ClientDataVo.userData.gameCurrency);
		// An encrypted cloud save with 5 coins and the unlimited item; after the restart it
		// replaces the local 8.
		SavedGames.Save(Device.SignIn(), AES.Encrypt("gameCurrency:5;disableAdverts:False;hintTs:0;watchedAdverts:0;hasUnlimitedItem:True;saveTs:0", CloudPass));
		Play.Start(false);
		Assert.Equal(5, ClientDataVo.userData.gameCurrency);
		Assert.True(ClientDataVo.userData.hasUnlimitedItem);
		// Now neither copy is readable: the cloud save is not encrypted text, and the local one
		// has its first character changed ('A' becomes 'B', anything else becomes 'A', so it
		// always differs). The game must then start from 0 with no unlimited item.
		SavedGames.Save(Device.SignIn(), "garbage");
		PlayerPrefs.SetString(WalletKey, (stored[0] == 'A' ? "B" : "A") + stored.Substring(1));
		Play.Start(false);
		Assert.Equal(0, ClientDataVo.userData.gameCurrency);
		Assert.False(ClientDataVo.userData.hasUnlimitedItem);
	}

	/// <summary>
	/// Online data that marks itself invalid, to check that the manager refuses it before any
	/// request is made.
	/// </summary>
	class InvalidData : OnlineData { public InvalidData() { Invalid = true; } }

	static Dictionary<string, string> Wait(string path, int from)
	{
		for (int i = 0; i < 100; i++)
		{
			// The lock is needed because the server's listener task adds to Received from another
			// thread.
			lock (GameServer.Received)
				foreach (var r in GameServer.Received.Skip(from))
					if (r.path == path) return r.form;
			Host.RunFrames(1);
		}
		return null;
	}

	[Fact]
	public void ReportsReachTheStandInServerSignedAndInvalidSendsNothing()
	{
		// Requests from earlier tests stay in Received, so only the ones after this index count.
		int from = GameServer.Received.Count;
		Play.Start();
		var session = Wait("/service//session/save", from);
		Assert.Equal("player@example.com", session["accountId"]);
		Assert.Equal("0", session["gameCurrency"]);
		// The secret is an MD5 of the lowercased concatenation of the sent values and the security
		// key; the expected string is that concatenation for this fresh session.
		Assert.Equal(MD5Wrapper.Md5Sum("player@example.comfalse00false00YOUR_SECURITY_KEY".ToLower()), session["secret"]);
		Play.EnterLevel(1);
		Billing.TestPurchaseSucceeds = true;
		Play.Tap("Main/AdButton");
		Play.Tap("hints_pack_30/BuyBtn");
		var payment = Wait("/service//payment/save", from);
		Assert.Equal("hints_pack_30", payment["itemId"]);
		Assert.Equal("30", payment["gameCurrency"]);
		Assert.Equal("1", payment["source"]);
		// Rebuilt the same way for the payment; the capitalised False still matches, because the
		// whole string is lowercased before hashing.
		string sum = payment["accountId"] + payment["deviceId"] + "30False" + "hints_pack_30" + payment["paymentAccountId"] + "1YOUR_SECURITY_KEY";
		Assert.Equal(MD5Wrapper.Md5Sum(sum.ToLower()), payment["secret"]);
		int count = GameServer.Received.Count;
		bool? answer = null;
		Singleton<OnlineManager>.Instance.Send(OnlineRequestType.SAVE_SESSION, new InvalidData(), (ok, _) => answer = ok);
		Host.RunFrames(30);
		// Assert.False on the nullable answer also fails if the callback never ran.
		Assert.False(answer);
		// No request was recorded after the invalid send, so it was refused before reaching the
		// network.
		Assert.Equal(count, GameServer.Received.Count);
	}

	[Fact]
	public void PromoCodeOnTheSafeCodePaper()
	{
		Play.Start();
		Assert.False(ClientDataVo.userData.tdp4PromoSended);
		Assert.False(PlayerPrefs.HasKey("tdp4PromoSended"));
		// The expected code is the first 6 hex characters of the MD5 of the device id.
		string code = MD5Wrapper.Md5Sum(MobileHandler.deviceId).Substring(0, 6);
		Play.EnterLevel(3, QuestItemType.LEVEL_3_SAFE_CODE_PAPER);
		Play.Use(QuestItemType.LEVEL_3_SAFE_CODE_PAPER, "InventaryPanel/InfoButton");
		Assert.True(Play.Shown("ItemInfoPanel/InfoItem/PromoLabel"));
		Assert.Equal(code, Play.Label("InfoItem/PromoLabel"));
	}

	[Fact]
	public void LocaleKeptAcrossRestartsAndTheAccount()
	{
		Play.Start();
		var getProperty = typeof(Main).Assembly.GetType("Locale").GetMethod("GetProperty");
		// Locale is reached by name through reflection, and GetProperty is invoked as a static
		// method; an unknown key comes back unchanged.
		Assert.Equal("no_such_key", getProperty.Invoke(null, new object[] { "no_such_key" }));
		Assert.Equal("Hairpin", getProperty.Invoke(null, new object[] { "item_name_1" }));
		// Switches the language once; the restart below shows that the choice was stored.
		Play.Tap("EnterGamePanel/LanguageStateBtn");
		Play.Start(false);
		Assert.Equal("СТАРТ", Play.Label("PlayButton"));
		Assert.Equal("СТАРТ", getProperty.Invoke(null, new object[] { "enter_game_start_btn_label" }));
		// The account id is the fixed account of the Google Play stub.
		Assert.Equal("player@example.com", ClientDataVo.userData.accoundId);
	}

	[Fact]
	public void SocialLinksAndTheFacebookShareOfACompletedLevel()
	{
		Play.Start();
		Play.Tap("EnterGamePanel/FacebookButton");
		Play.Tap("EnterGamePanel/VkButton");
		Play.Tap("EnterGamePanel/RateButton");
		Assert.True(ClientDataVo.userData.rateClicked);
		Play.EnterLevel(2);
		// Completes the level by calling OnGameComplete directly; the 30 frames give its panel one
		// simulated second to appear.
		Host.Find("Game(Clone)").GetComponent<GameUI>().OnGameComplete();
		Host.RunFrames(30);
		var log = Play.Logged(() => Play.Tap("GameCompletePanel/FbButton"));
		// Exactly these three URLs were opened, in tap order; the Facebook share shows up only in
		// the logged output.
		Assert.Equal(new[] { "https://www.facebook.com/groups/000000000000000/", "https://vk.com/example_game_page", "market://details?id=com.example.SpotlightRoomEscape" }, Host.OpenedUrls);
		Assert.Contains(log, l => l.StartsWith("Facebook: signed in"));
		Assert.Contains(log, l => l.StartsWith("Facebook: feed share https://apps.facebook.com/spotlight_escape/") && l.EndsWith("\"Level 2 completed\""));
		log = Play.Logged(() => Play.Tap("GameCompletePanel/ShareButton"));
		Assert.Contains(log, l => l.StartsWith("Android share sheet:") && l.Contains("Select app"));
	}

	[Fact]
	public void AlertsMessagesLockAndAudio()
	{
		Play.Start();
		Play.EnterLevel(6);
		Assert.Equal("The Secret Story", AudioManager.instance.music);
		Play.Tap("TopMenu/SettingsButton");
		Play.Tap("SettingsPanel/QuitBtn");
		Assert.True(Alert.isAlertActive);
		// Escape closes the alert; the five frames let it hide.
		Host.PressKey(KeyCode.Escape);
		Host.RunFrames(5);
		Assert.False(Alert.isAlertActive);
		bool second = false;
		// The first button has no callback, so only the second button's callback is checked.
		Alert.Show3Button("t", "x", "one", null, "two", () => second = true);
		Play.Tap("Alert3Button/OkButton2");
		Assert.True(second);
		// The message is shown for 1 second: it is visible after 5 frames and gone after 2 more
		// seconds.
		InteractiveMessageUI.ShowMessage("hello", 1);
		Host.RunFrames(5);
		Assert.Equal("hello", Play.Label("GuiControls/InteractiveLabel"));
		Host.RunSeconds(2);
		Assert.False(Play.Shown("GuiControls/InteractiveLabel"));
		// Setting the static lockScreen flag shows the screen lock without running a frame.
		Main.lockScreen = true;
		Assert.True(Play.Shown("Common/ScreenLock"));
		Main.lockScreen = false;
		Assert.Empty(Host.Errors);
	}
}
