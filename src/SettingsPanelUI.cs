/*
 * Drives a settings panel that pauses the game while open: ClientDataVo.isPaused is set on open
 * and cleared on close. Controls are found by name during child parsing and wired to handlers in
 * OnInit. Each open resyncs the language and sound controls from Locale and AudioManager. The ad
 * and restore buttons start hidden, and nothing here shows them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanelUI : PanelUI {

  private ButtonUI playBtn;
  private ButtonUI exitBtn;
  private ButtonUI adButton;
	private ButtonUI restoreButton;
  private ToggleUI musicToggle;
  private ToggleUI sfxToggle;
  private ImageStateButtonUI languageStateBtn;

  protected override void OnInit () {
    base.OnInit ();

    playBtn.clickCallback = OnPlayClicked;
    exitBtn.clickCallback = OnExitClick;
    adButton.clickCallback = OnAdvButtonClick;
    musicToggle.valueChangeCallback = OnMusicChange;
    sfxToggle.valueChangeCallback = OnSfxChange;
    languageStateBtn.clickCallback = OnLanguageChange;
		restoreButton.clickCallback = OnRestoreButtonClick;

    visible = false;
    ClientDataVo.isPaused = false;
    adButton.visible = false;
		restoreButton.visible = false;
  }

  protected override ChildrenParseResult OnChildParse (Transform child, int index) {
    switch (child.name) {
    case "ContinueButton":
      playBtn = ClipUI.AddComponent <ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "MusicToggle":
      musicToggle = ClipUI.AddComponent <ToggleUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "SfxToggle":
      sfxToggle = ClipUI.AddComponent <ToggleUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "LanguageStateBtn":
      languageStateBtn = ClipUI.AddComponent <ImageStateButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "QuitBtn":
      exitBtn = ClipUI.AddComponent <ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "AdButton":
      adButton = ClipUI.AddComponent <ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
		case "RestoreButton":
			restoreButton = ClipUI.AddComponent <ButtonUI>(child);
			return ChildrenParseResult.CONTINUE;
    default:
      return base.OnChildParse (child, index);
    }
  }

  protected override void OnOpen () {
    base.OnOpen ();
    ClientDataVo.isPaused = true;
    // The button's state index is the Language value minus one, so Language value 1 gives state 0;
    // OnLanguageChange adds the one back.
    languageStateBtn.currentValue = (int)Locale.currentLang - 1;
    // A toggle reads on when its channel is not muted, so the handlers below store the negated
    // value.
    musicToggle.value = !AudioManager.instance.musicMute;
    sfxToggle.value = !AudioManager.instance.sfxMute;
  }

  protected override void OnClose () {
    base.OnClose ();
    ClientDataVo.isPaused = false;
  }

  public override void Localize () {
    base.Localize ();
    playBtn.label = Locale.settings_continue_btn_label;
    exitBtn.label = Locale.settings_exit_btn_label;
  }

  protected override void OnUpdate () {
    base.OnUpdate ();
    // Escape brings up the same exit confirmation as the quit button.
    if (Input.GetKeyDown (KeyCode.Escape)) {
      OnExitClick ();
    }
  }

  public void OnExitClick() {
    // The exit reason is set before the confirmation opens; gameCloseCallback is handed to the
    // alert as its confirm action.
    ClientDataVo.exitReason = GameExitReason.QUIT;
    Alert.Show2Button (Locale.exit_panel_title, Locale.exit_panel_text, Locale.exit_confirm_button, ClientDataVo.gameCloseCallback);
  }

  void OnSfxChange(bool newVal) {
    AudioManager.instance.sfxMute = !newVal;
  }

  void OnMusicChange(bool newVal) {
    AudioManager.instance.musicMute = !newVal;
  }

  void OnLanguageChange () {
    Locale.ChangeLanguage((Language) (languageStateBtn.currentValue + 1));
  }

  void OnPlayClicked(){
    Close ();
  }

  void OnAdvButtonClick(){
    Close ();
    // Open is passed to the shop as its callback, so the panel can reopen when the shop calls
    // back.
    ShopUI.ShowShop (Open);
  }

	void OnRestoreButtonClick () {
		Main.lockScreen = true;
    MobileHandler.RestorePurchases (RestorePurchasesCompleted);
	}

  void RestorePurchasesCompleted () {
    MobileHandler.CheckConsumableItems ();
    Main.lockScreen = false;
    // Closing and reopening reruns OnOpen, which resyncs the controls after the restore.
    Close ();
    Open ();
  }

}
