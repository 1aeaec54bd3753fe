//$relocale utf8

using System;
using UnityEngine;

/// <summary>
/// Alert display class.
/// </summary>
public class Alert
{
    #region -- self reference -------------------------------------------------
    /// <summary>
    /// All visual objects would be inited under specified transform
    /// </summary>
	public static Transform alert1ButtonUI
	{ 
	    // Attaches the popup component to the given transform and keeps it for Show1Button.
	    // CommonUI assigns these while parsing its Alert node, and until then the matching Show
	    // method only logs and returns.
	    set
	    {
			_alert1ButtonUI = ClipUI.AddComponent<Alert1ButtonUI>(value);
		}
	}

	public static Transform alert2ButtonUI
	{ 
	    set
	    {
			_alert2ButtonUI = ClipUI.AddComponent<Alert2ButtonUI>(value);
		}
	}

	public static Transform alert3ButtonUI
	{ 
	    set
	    {
			_alert3ButtonUI = ClipUI.AddComponent<Alert3ButtonUI>(value);
		}
	}
	#endregion


	#region -- private members ------------------------------------------------

	/// <summary>
	/// Each field stays null until its setter runs. Each Show method checks its own field and logs
	/// instead of opening when that field is null.
	/// </summary>
	private static Alert1ButtonUI _alert1ButtonUI = null;
	private static Alert2ButtonUI _alert2ButtonUI = null;
	private static Alert3ButtonUI _alert3ButtonUI = null;

	#endregion


	#region -- public methods -------------------------------------------------


	/// <summary>
	/// Show alert.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="text">Text.</param>
	/// <param name="closeCallback">Close callback.</param>
	public static void Show1Button(string title, string text,
	                            Action closeCallback = null)
	{
        if (_alert1ButtonUI == null) 
		{
            Debug.Log("Alert has not been inited!");
            return;
        }

        // Every argument, null included, is written before Open, so labels and callbacks from an
        // earlier call never carry over into this one.
        _alert1ButtonUI.title = title;
        _alert1ButtonUI.text = text;
        _alert1ButtonUI.closeCallback = closeCallback;
		_alert1ButtonUI.Open();
	}

    public static void Show2Button(string title, string text, string okLabel = null,
                                 Action okCallback = null,
                                Action cancelCallback = null)
    {
        if (_alert2ButtonUI == null)
        {
            Debug.Log("Alert has not been inited!");
            return;
        }

        _alert2ButtonUI.title = title;
        _alert2ButtonUI.text = text;
        _alert2ButtonUI.okCallback = okCallback;
        _alert2ButtonUI.okBtnLabel = okLabel;
        // cancelCallback becomes the close callback, which Alert1ButtonUI runs for both the cancel
        // button and the Escape key.
        _alert2ButtonUI.closeCallback = cancelCallback;
        _alert2ButtonUI.Open();
    }

    public static void Show3Button(string title, string text, string okLabel = null,
                                 Action okCallback = null, string ok2Label = null,
                                Action ok2Callback = null, Action cancelCallback = null)
    {
        if (_alert3ButtonUI == null)
        {
            Debug.Log("Alert has not been inited!");
            return;
        }

        _alert3ButtonUI.title = title;
        _alert3ButtonUI.text = text;
        // Ok and second-ok actions are stored separately from the close action, so each button
        // runs only its own callback after closing.
        _alert3ButtonUI.okCallback = okCallback;
        _alert3ButtonUI.okBtnLabel = okLabel;
        _alert3ButtonUI.ok2Callback = ok2Callback;
        _alert3ButtonUI.ok2BtnLabel = ok2Label;
        _alert3ButtonUI.closeCallback = cancelCallback;
        _alert3ButtonUI.Open();
    }

	/// <summary>
	/// Closes whichever popups have been registered and skips the rest. It can be called when
	/// nothing is open.
	/// </summary>
	public static void Remove()
	{
		if (_alert1ButtonUI != null) 
		{
			_alert1ButtonUI.Close();
		}

        if (_alert2ButtonUI != null)
        {
            _alert2ButtonUI.Close();
        }

        if (_alert3ButtonUI != null)
        {
            _alert3ButtonUI.Close();
        }
	}

	#endregion

	#region -- properties -----------------------------------------------------

    /// <summary>
    /// Reads the three popups in order and stops at the first one that is visible.
    /// </summary>
    public static Boolean isAlertActive
    {
        get
        {
            return _alert1ButtonUI.visible || _alert2ButtonUI.visible || _alert3ButtonUI.visible;
        }
    }
	#endregion
}
