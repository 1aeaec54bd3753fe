/*
 * Shows a rewarded advert through Unity Ads and reports the outcome to one callback supplied by
 * the caller. The static ShowAdvertisement routes to the registered instance. That instance stores
 * the callback and either shows the advert, with AdvertResultCallback as the result handler, or
 * reports Failed through an alert. The reporting paths end in ActionCompleteCallback, reached from
 * an alert button or from the save after a finished advert. It clears advertActive, unlocks the
 * screen and hands the stored result to the callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class AdvertisementUI : ClipUI {
  private Action <ShowResult> advertCompleteCallback;
  private bool advertActive;
  private ShowOptions options;
  private ShowResult showResult;
  private static AdvertisementUI instace;

  protected override void OnInit () {
    base.OnInit ();
    instace = this;
    options = new ShowOptions();
    options.resultCallback = AdvertResultCallback;
  }

  public void ShowAdvert(Action<ShowResult> advertCompleteCallback){
    this.advertCompleteCallback = advertCompleteCallback;
    Utils.DebugLog ("> AdvertisementUI ShowAdvertisement");
    // All three checks must hold; otherwise showResult becomes Failed, so the alert's button hands
    // Failed to the callback.
    if (Advertisement.isInitialized && Advertisement.IsReady() && Advertisement.isSupported) {
      advertActive = true;
      Advertisement.Show(null, options);
    } else {
      showResult = ShowResult.Failed;
      Main.lockScreen = false;
      Alert.Show1Button (Locale.hint_alert_show_advert_label, Locale.hint_alert_show_advert_failed_text, ActionCompleteCallback);
    }
  }

  private void AdvertResultCallback (ShowResult showResult){
    Utils.DebugLog ("> AdvertisementUI showResult: " + showResult.ToString ());
    // Stored so ActionCompleteCallback can pass it on later; a result outside the three cases
    // leaves the callback uninvoked here.
    this.showResult = showResult;
    switch (showResult) {
    case ShowResult.Finished: 
      IncreaseWatchedAdverts ();
      break;
    case ShowResult.Failed:
      Alert.Show1Button(Locale.hint_alert_show_advert_error_label, Locale.hint_alert_show_advert_failed_text, ActionCompleteCallback);
      break;
    case ShowResult.Skipped:
      Alert.Show1Button(Locale.hint_alert_show_advert_error_label, Locale.hint_alert_show_advert_skipped_text, ActionCompleteCallback);
      break;
    default: 
      break;
    }
    Main.lockScreen = false;
  }

  void IncreaseWatchedAdverts () {
    // A finished advert grants one unit of game currency and raises the watched count; hintTs is
    // stamped only on the first one, while the count is still 0.
    ClientDataVo.userData.gameCurrency += 1;
    int watchedAdverts = ClientDataVo.userData.watchedAdverts;
    if (watchedAdverts == 0) {
      ClientDataVo.userData.hintTs = System.DateTime.UtcNow.Ticks;
    }
    watchedAdverts += 1;
    ClientDataVo.userData.watchedAdverts = watchedAdverts;
    ClientDataVo.userData.SaveSecureData (ActionCompleteCallback);
    NetworkService.saveSession (NetworkService.BALANCE_SOURCE_WATCH_ADS);
    if (HintUI.activeHintData != null) {
      MobileHandler.SendStatisticEvent ("Advert", "Watched", "Level_" + ClientDataVo.userData.currentLevel + "_Hint_" + HintUI.activeHintData.hintId);
    }
  }

  protected override void OnObjectDestroy () {
    base.OnObjectDestroy ();
    options = null;
  }

  void ActionCompleteCallback () {
    advertActive = false;
    Main.lockScreen = false;
    // The field is cleared before the call, so the callback runs at most once and may start a new
    // advert without its new callback being wiped.
    Action <ShowResult> advertCompleteCallback = this.advertCompleteCallback;
    this.advertCompleteCallback = null;
    if (advertCompleteCallback != null) {
      advertCompleteCallback( showResult );
    }
  }

  public static bool isAdvertActive {
    get {
      if (instace != null) {
        return instace.advertActive;
      }
      return false;
    }
  }

  public static void ShowAdvertisement(Action<ShowResult> advertCompleteCallback){
    if (instace != null) {
      instace.ShowAdvert(advertCompleteCallback);
    } else {
      // Invoked with no null check, so the callback must be non-null when no instance exists.
      advertCompleteCallback.Invoke (ShowResult.Failed);
    }
  }
}
