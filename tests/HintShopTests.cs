using StandIn;
using StandIn.Phone;
using UnityEngine.Advertisements;
using Xunit;

// Hints, the hint shop, purchases, rewarded videos, the banner and the cross-promotion panel.
[Collection("Host")]
public class HintShopTests
{
	[Fact]
	public void HintRefusedBoughtThenShown()
	{
		Play.Start();
		Play.EnterLevel(1);
		Play.Tap("TopMenu/HintButton");
		// On a fresh save the first hint costs one point and the player has none, so showing it
		// leads to the shop.
		Assert.Equal("1", Play.Label("HintPopup/PriceLabel"));
		Play.Tap("HintPopup/ShowButton");
		Assert.True(Play.Shown("Shop/HintShop"));
		// Billing.TestPurchaseSucceeds is still off here, so the purchase is logged as unpaid,
		// nothing is credited and the shop stays open.
		Assert.Contains("billing: purchase hints_pack_8 unpaid", Play.Logged(() => Play.Tap("hints_pack_8/BuyBtn")));
		Assert.Equal(0, ClientDataVo.userData.gameCurrency);
		Assert.True(Play.Shown("Shop/HintShop"));
		Billing.TestPurchaseSucceeds = true;
		Play.Tap("hints_pack_8/BuyBtn");
		// A paid pack of 8 credits 8 points and also turns advertisements off, then the shop
		// closes back onto the hint popup.
		Assert.Equal(8, ClientDataVo.userData.gameCurrency);
		Assert.True(ClientDataVo.userData.disableAdvertisements);
		Assert.False(Play.Shown("Shop/HintShop"));
		Assert.True(Play.Shown("HintPopup"));
		var log = Play.Logged(() => Play.Tap("HintPopup/ShowButton"));
		// Showing the hint spends one point (8 down to 7) and plays the level's first hint movie.
		Assert.Equal(7, ClientDataVo.userData.gameCurrency);
		Assert.Contains(log, l => l.StartsWith("PlayFullScreenMovie:") && l.EndsWith("level1_hint1.mp4"));
		Play.Tap("TopMenu/HintButton");
		// Once paid for, the hint is priced 0, and reopening it leaves the balance at 7.
		Assert.Equal("0", Play.Label("HintPopup/PriceLabel"));
		Play.Tap("HintPopup/ShowButton");
		Assert.Equal(7, ClientDataVo.userData.gameCurrency);
		Assert.Empty(Host.Errors);
	}

	// The lock pick's answer is drawn anew at each opening, so its hint is a skip: without points the shop opens, with
	// points there is no video, the step is done.
	[Fact]
	public void SkipHintCompletesTheStepWithoutAVideo()
	{
		Play.Start();
		// Sets the level and the used and held items so that the active hint becomes id 607, the
		// lock pick skip.
		ClientDataVo.userData.currentLevel = 6;
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_6_INVENTORY_KEYS);
		Play.EnterLevel(6, QuestItemType.LEVEL_6_APPARTMENT_ENTER_KEYS, QuestItemType.LEVEL_6_CROWBAR, QuestItemType.LEVEL_6_PERSISTENCE, QuestItemType.LEVEL_6_LOCKPICK);
		Assert.Equal(607, HintUI.activeHintData.hintId);
		Play.Tap("TopMenu/HintButton");
		Play.Tap("HintPopup/ShowButton");
		Assert.True(Play.Shown("Shop/HintShop"));
		Assert.False(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_LOCK_PICK_TASK));
		// The points are given while the shop is open, so closing the shop returns to a popup that
		// now offers the skip.
		ClientDataVo.userData.gameCurrency = 3;
		Play.Tap("HintShop/CloseButton");
		Assert.Equal("Skip", Play.Label("HintPopup/ShowButton"));
		var log = Play.Logged(() => Play.Tap("HintPopup/ShowButton"));
		Assert.True(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_6_LOCK_PICK_TASK));
		Assert.DoesNotContain(log, l => l.StartsWith("PlayFullScreenMovie"));
		// The skip completes the step and leaves the 3 points untouched.
		Assert.Equal(3, ClientDataVo.userData.gameCurrency);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FailedDownloadAlertsAndChargesNothing()
	{
		Play.Start();
		Play.EnterLevel(1);
		// The pack is bought first so the hint has points to spend, and the failure can come only
		// from the stopped server.
		Billing.TestPurchaseSucceeds = true;
		Play.Tap("Main/AdButton");
		Play.Tap("hints_pack_8/BuyBtn");
		GameServer.Stop();
		try
		{
			Play.Tap("TopMenu/HintButton");
			Play.Tap("HintPopup/ShowButton");
		}
		finally { GameServer.Start(); }
		Assert.Equal("Please verify your ethernet connection...", Play.Label("Alert1Button/TextLabel"));
		Assert.False(Play.Shown("LoadinScreen"));
		// The 8 points bought stay unspent because the hint never arrived.
		Assert.Equal(8, ClientDataVo.userData.gameCurrency);
	}

	[Fact]
	public void HintFollowsTheStateAndHidesWhenDone()
	{
		Play.Start();
		Play.EnterLevel(1);
		// The hint id follows the quest state: 101 at the start, 102 once the hair pin is held,
		// 136 after the toolbox, wire and safe steps, and no hint once the final task is done,
		// which also hides the hint button.
		Assert.Equal(101, HintUI.activeHintData.hintId);
		ClientDataVo.userData.PickedItem(QuestItemType.LEVEL_1_HAIR_PIN);
		HintUI.UpdateHint();
		Assert.Equal(102, HintUI.activeHintData.hintId);
		foreach (var step in new[] { QuestStep.LEVEL_1_STEP_TOOLBOX, QuestStep.LEVEL_1_STEP_WIRE_CONNECT, QuestStep.LEVEL_1_STEP_SAFE })
			ClientDataVo.userData.QuestCompleted(step);
		HintUI.UpdateHint();
		Assert.Equal(136, HintUI.activeHintData.hintId);
		ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_1_STEP_FINAL_TASK);
		HintUI.UpdateHint();
		Assert.Null(HintUI.activeHintData);
		Assert.False(Play.Shown("TopMenu/HintButton"));
	}

	[Fact]
	public void RewardOnlyWhenFinishedAndCapped()
	{
		Play.Start();
		Play.EnterLevel(1);
		Play.Tap("Main/AdButton");
		Play.Tap("AdvButton");
		// With the default ad result the video does not finish, so an alert appears, the advert
		// stays active until it is cancelled, and nothing is credited.
		Assert.True(Play.Shown("Alert1Button") && AdvertisementUI.isAdvertActive);
		Play.Tap("Alert1Button/CancelButton");
		Assert.False(AdvertisementUI.isAdvertActive);
		Assert.Equal(0, ClientDataVo.userData.gameCurrency);
		Advertisement.TestResult = ShowResult.Finished;
		// Each finished video credits one point, so after each pass the balance equals the loop
		// count, 1 to 4, and the shop does not reopen.
		for (int i = 1; i <= 4; i++)
		{
			Play.Tap("Main/AdButton");
			Play.Tap("AdvButton");
			Assert.Equal(i, ClientDataVo.userData.gameCurrency);
			Assert.False(Play.Shown("Shop/HintShop"));
		}
		Play.Tap("Main/AdButton");
		Assert.False(Play.Shown("Advert/Enabled"));
		// After four rewards the ad option is disabled with a countdown just under four hours;
		// completing a level enables it again.
		Assert.StartsWith("03:59:", Play.Label("Advert/Disabled/TimerLabel"));
		Play.Tap("HintShop/CloseButton");
		ClientDataVo.userData.LevelCompleted();
		Play.Tap("Main/AdButton");
		Assert.True(Play.Shown("Advert/Enabled"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BannerShownHiddenAndItsSpaceDroppedWithAdsOff()
	{
		Play.Start();
		Assert.False(Banner.Shown);
		Play.EnterLevel(1);
		Assert.True(Banner.Shown);
		// The banner takes screen space, so the canvas is scaled below 1 while it shows.
		Assert.True(Main.canvasScale < 1);
		Play.Tap("Main/AdButton");
		Assert.False(Banner.Shown);
		Billing.TestPurchaseSucceeds = true;
		// Pack 0 gives no points but still turns ads off, which hides the banner for good and
		// restores the scale to 1.
		Play.Tap("hints_pack_0/BuyBtn");
		Assert.True(ClientDataVo.userData.disableAdvertisements);
		Assert.Equal(0, ClientDataVo.userData.gameCurrency);
		Assert.False(Banner.Shown);
		Assert.Equal(1, Main.canvasScale);
	}

	[Fact]
	public void NoRestoreButtonAndCrossPromotionAfterTheLastLevel()
	{
		Play.Start();
		Play.EnterLevel(8);
		Play.Tap("TopMenu/SettingsButton");
		// On level 8 the settings panel offers no restore button.
		Assert.False(Play.Shown("SettingsPanel/RestoreButton"));
		Play.Tap("SettingsPanel/ContinueButton");
		// Calls the completion handler directly rather than solving level 8, then runs frames so
		// its panel can appear.
		Host.Find("Game(Clone)").GetComponent<GameUI>().OnGameComplete();
		Host.RunFrames(30);
		Play.Tap("GameCompletePanel/CloseButton");
		Assert.True(Play.Shown("InterstitialPanel"));
		Play.Tap("InterstitialPanel/DownloadButton");
		// The download button opens the store page through the host, which records each opened
		// URL.
		Assert.Contains("market://details?id=com.example.app", Host.OpenedUrls);
		Play.Tap("InterstitialPanel/CloseButton");
		Assert.True(Play.Shown("EnterGamePanel/PlayButton"));
	}
}
