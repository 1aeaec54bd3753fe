/*
 * Runs the top menu bar, forwarding settings and hint button clicks to public callbacks.
 * ResetHintButtonTweening restarts a 60-second wait, after which the hint button's colour tween
 * starts. The first time this happens, the hints alert also appears, and that flag is kept in
 * PrefsData across sessions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TopMenuUI : ClipUI {
  public System.Action settingsClickCallback;
	public System.Action hintBtnClickCallback;

  private ButtonUI settingsBtn;
  private ButtonUI hintButton;
  private IEnumerator hintRoutine;
  private Alert1ButtonUI hintsAlert;

  private bool hintsMessageShown;

  protected override void OnInit () {
    base.OnInit ();

    settingsBtn.clickCallback = OnSettingsButtonClick;
    hintButton.clickCallback = OnHintButtonClick;

    PrefsData.ReadBool (ref hintsMessageShown, "hintsMessageShown");

    visible = false;
    hintsAlert.visible = false;
  }

  protected override ChildrenParseResult OnChildParse (Transform child, int index) {
    switch (child.name) {
    case "SettingsButton":
      settingsBtn = ClipUI.AddComponent <ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "HintButton":
      hintButton = ClipUI.AddComponent <ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "HintsAlert":
      hintsAlert = ClipUI.AddComponent <Alert1ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    default:
      return base.OnChildParse (child, index);
    }
  }


  public override void Localize () {
    base.Localize ();
    hintsAlert.title = Locale.hints_alert_label;
    hintsAlert.text = Locale.hints_alert_text;
  }

  public void ResetHintButtonTweening (bool enableTween) {
    // Any running tween and pending wait are stopped first; a fresh enumerator is stored so the
    // next reset can stop it, and passing false only cancels.
    hintButton.GetComponentInChildren <UIColorTween>(true).StopTween();
    if (hintRoutine != null) {
      StopCoroutine (hintRoutine);
    }
    hintRoutine = StartHintButtonTweening ();
    if (enableTween) {
      StartCoroutine (hintRoutine);
    }
  }

  IEnumerator StartHintButtonTweening () {
    yield return new WaitForSeconds(60f);
    hintButton.GetComponentInChildren <UIColorTween>().StartTween();
    if (!hintsMessageShown) {
      hintsAlert.visible = true;
      hintsMessageShown = true;
      PrefsData.Write (hintsMessageShown, "hintsMessageShown");
      PrefsData.Save ();
    }
  }

  public void UpdateHintButtonState (bool visibility) {
    hintButton.visible = visibility;
  }

  public void UpdateHintsCount (string hintsCount) {
    // The count text is found under the Image inside the tween child, searching inactive objects
    // too, so it can be set while they are hidden.
    UnityEngine.UI.Image image = hintButton.GetComponentInChildren <UIColorTween> (true).GetComponentInChildren <Image> (true);
    Text text = image.GetComponentInChildren <Text> (true);
    text.text = hintsCount;
  }

  void OnSettingsButtonClick () {
    if (settingsClickCallback != null) {
      settingsClickCallback();
    }
  }

	void OnHintButtonClick () {
    if (hintBtnClickCallback != null) {
      hintBtnClickCallback();
    }
    // A click also closes the hints alert if it is showing.
    if (hintsAlert.visible && hintsMessageShown) {
      hintsAlert.visible = false;
    }
	}

}
