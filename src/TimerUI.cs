/*
 * Shows a mm:ss timer in the attached Text and can make it blink. Start sets up a countdown of
 * fullDuration seconds and shows the saved timerPass. Later values arrive through the static
 * UpdateUITimer, which does nothing until Start has registered the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TimerUI : MonoBehaviour {

  public static float fullDuration = 600f; // full time
  private static TimerUI instance;

	Text textLabel;
  float initValue;
	float duration;
  int step;
	bool reverse;

  bool _blinking;

	// Use this for initialization
	void Start () {
		textLabel = GetComponent<Text>();
    InsertValues (fullDuration, true);
    UpdateGuiValue (ClientDataVo.userData.timerPass);
    instance = this;
	}

	public void InsertValues(float duration, bool reverse = false,  float initValue = 0, int step = 0){
    this.step = step;
    this.reverse = reverse;
    this.initValue = initValue;
    this.duration = duration;
	}

  void UpdateGuiValue (float timePassed) {
    if (textLabel != null) {
      float guiValue = 0f;
      if (reverse) {
        // Countdown: remaining time plus initValue, held at initValue once timePassed reaches
        // duration. Example: duration 600 and timePassed 125 give 475, shown as 07:55 (475 / 60
        // truncates to 7, and 475 - 420 = 55).
        if (timePassed < duration) {
          guiValue = initValue + duration - timePassed;
        } else {
          guiValue = initValue;
        }
      } else {
        if (timePassed < duration) {
          guiValue = timePassed + initValue;
        } else {
          guiValue = duration + initValue;
        }
      }
			// Rounds down to a multiple of step, so step 5 turns 477 into 475; values at or below
			// initValue are left unrounded.
			if (step > 0 && guiValue > initValue && guiValue % step != 0) {
				guiValue -= guiValue % step;
			}
			float minValue = (int)(guiValue / 60);
			int secondsValue = (int)((guiValue - minValue * 60));
			string minString = string.Empty;
			if (minValue < 10) {
				minString += "0";
			}
			minString += minValue.ToString ();
			string secondString = string.Empty;
			if (secondsValue < 10) {
				secondString += "0";
			}
			secondString += secondsValue.ToString ();
			textLabel.text = minString + ":" + secondString;
    }
  }

  public bool blinking {
    get {
      return _blinking;
    } set {
      // Only a change of state starts the chain, so setting the same value again does nothing.
      if (blinking != value) {
        _blinking = value;
        if (textLabel != null) {
          OnHalfBlink();
        }
      }
    }
  }

  void OnHalfBlink () {
    // Each half fades alpha to the opposite end over 0.4 s and calls itself on completion; once
    // blinking is off, the next call restores full alpha and ends the chain.
    if (_blinking) {
      if (textLabel.color.a == 0f) {
        DOTween.ToAlpha (() => textLabel.color, x => textLabel.color = x, 1f, 0.4f).OnComplete (OnHalfBlink);
      } else {
        DOTween.ToAlpha (() => textLabel.color, x => textLabel.color = x, 0f, 0.4f).OnComplete (OnHalfBlink);
      }
    } else {
      Color c = textLabel.color;
      c.a = 1f;
      textLabel.color = c;
    }
  }

  public static void UpdateUITimer (float timePassed) {
    if (instance != null) {
      instance.UpdateGuiValue (timePassed);
    }
  }

}
