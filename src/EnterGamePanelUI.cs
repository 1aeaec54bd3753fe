/*
 * Main menu panel. Child objects are bound by name during parsing, then OnInit wires their
 * callbacks and copies the current account into the shared user data. Opening the panel pushes the
 * current language and audio mute state into the controls, and control changes write back the
 * inverted mute flags or switch the language. Play closes the panel and calls playClickCallback.
 * Quit or the Escape key asks for confirmation before quitting, unless a loading screen is active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EnterGamePanelUI : PanelUI {

    private ButtonUI playBtn;

    private ButtonUI exitBtn;

	private ToggleUI musicToggle;

	private ToggleUI sfxToggle;

	private ImageStateButtonUI languageStateBtn;

    public Action playClickCallback;

    private ButtonUI vkButton;

    private ButtonUI fbButton;

    private ButtonUI rateButton;

    public Text rateUsLabel;

    public Text followUsLabel;

    /// <summary>
    /// Runs after OnChildParse, whose name matches fill every control field used here.
    /// </summary>
    protected override void OnInit() {

        base.OnInit();

        playBtn.clickCallback = OnPlayClick;
        exitBtn.clickCallback = OnExitClick;

        vkButton.clickCallback = CommonUI.OpenVkUrl;
        fbButton.clickCallback = CommonUI.OpenFbUrl;
        rateButton.clickCallback = CommonUI.OpenRateUrl;

        musicToggle.valueChangeCallback = OnMusicChange;
        sfxToggle.valueChangeCallback = OnSfxChange;

        languageStateBtn.clickCallback = OnLanguageChange;

        visible = false;

        // Stores the account that the session and payment payloads later send as accountId.
        // HintShopUI treats an empty value as not logged in.
        ClientDataVo.userData.accoundId = Singleton<AccountManager>.Instance.getCurrentUserAccount();

        
    }

    /// <summary>
    /// CONTINUE is returned for each matched name, and unmatched child names fall through to the
    /// base parser.
    /// </summary>
    protected override ChildrenParseResult OnChildParse(Transform child, int index) {
        switch (child.name) {
		case ("PlayButton"):
			playBtn = AddComponent<ButtonUI> (child);
			return ChildrenParseResult.CONTINUE;
		case ("MusicToggle"):
			musicToggle = AddComponent<ToggleUI> (child);
			return ChildrenParseResult.CONTINUE;
		case ("SfxToggle"):
			sfxToggle = AddComponent<ToggleUI> (child);
			return ChildrenParseResult.CONTINUE;
		case ("LanguageStateBtn"):
			languageStateBtn = AddComponent<ImageStateButtonUI> (child);
			return ChildrenParseResult.CONTINUE;
		case ("QuitBtn"):
			exitBtn = AddComponent<ButtonUI> (child);
			return ChildrenParseResult.CONTINUE;
        case ("VkButton"):
            vkButton = AddComponent<ButtonUI>(child);
            return ChildrenParseResult.CONTINUE;
        case ("FacebookButton"):
            fbButton = AddComponent<ButtonUI>(child);
            return ChildrenParseResult.CONTINUE;
        case ("RateButton"):
            rateButton = AddComponent<ButtonUI>(child);
            return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

    protected override void OnOpen() {

        base.OnOpen();

		// Language values are offset by one from the button's state index: language 1 shows state
		// 0, and OnLanguageChange adds the one back.
		languageStateBtn.currentValue = (int)Locale.currentLang - 1;
		// A toggle that is on means sound plays, so the stored mute flag is inverted here and in
		// both change handlers.
		musicToggle.value = !AudioManager.instance.musicMute;
		sfxToggle.value = !AudioManager.instance.sfxMute;
    }

    public override void Localize() {

		base.Localize ();

        playBtn.label = Locale.enter_game_start_btn_label;
        exitBtn.label = Locale.enter_game_quit_btn_label;

        rateUsLabel.text = Locale.rate_us_label;
        followUsLabel.text = Locale.follow_us_label;

	}
	
	private void OnPlayClick(){
               
		Close ();

		if(playClickCallback != null){
			playClickCallback();
		}
		
	}

    private void OnExitClick(){

        // No exit dialog is shown while a loading screen is up, and Application.Quit runs only
        // from the confirm button.
        if (!LoadingScreenUI.isActive) {

            Alert.Show2Button(Locale.exit_panel_title, Locale.quit_game_panel_text,
                            Locale.exit_confirm_button, Application.Quit);
        }
	}

	protected override void OnUpdate() {

		base.OnUpdate ();

        // Escape leads to the same guarded quit prompt as the Quit button.
        if (Input.GetKeyDown(KeyCode.Escape)) {

            OnExitClick();
            
        }
	}
	
	private void OnSfxChange(bool newVal) {

		AudioManager.instance.sfxMute = !newVal;

	}

	private void OnMusicChange(bool newVal) {

		AudioManager.instance.musicMute = !newVal;

	}

	private void OnLanguageChange() {

		Locale.ChangeLanguage ((Language)(languageStateBtn.currentValue + 1));

	}

    private void OnPlayClicked() {
        ClientDataVo.uiCloseCallback();
    }
}
