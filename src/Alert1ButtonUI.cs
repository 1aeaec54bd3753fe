//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// Alert popup.
/// </summary>
public class Alert1ButtonUI : PanelUI
{
	#region -- private members ------------------------------------------------
	
    private ButtonUI cancelButton = null;

    private LabelUI titleLabel = null;
	
    private LabelUI textLabel = null;

    /// <summary>
    /// Set through closeCallback and kept until the next assignment. Alert writes it on every Show
    /// call.
    /// </summary>
    private Action _closeCallback = null;
	
	#endregion


	#region -- override methods ------------------------------------------------

	/// <summary>
	/// Relies on OnChildParse having assigned cancelButton by the time base.OnInit returns, because
	/// the click handler is wired right after. The popup then starts hidden until Open.
	/// </summary>
	protected override void OnInit ()
	{
		base.OnInit ();

        cancelButton.clickCallback = OnCloseClicked;

        visible = false;
	}

	/// <summary>
	/// Subclasses handle their own children first and pass the rest down here, so one chain covers
	/// the cancel button, title and text for all three popups.
	/// </summary>
	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name) 
		{
            case "CancelButton":
        		cancelButton = ClipUI.AddComponent<ButtonUI>(child.transform);
				return ChildrenParseResult.CONTINUE;

            case "TitleLabel":
                titleLabel = ClipUI.AddComponent<LabelUI>(child.transform);
                return ChildrenParseResult.CONTINUE;

            case "TextLabel":
                textLabel = ClipUI.AddComponent<LabelUI>(child.transform);
                return ChildrenParseResult.CONTINUE;
            }

		return base.OnChildParse (child, index);
	}

    /// <summary>
    /// Escape behaves like the cancel button, so the close callback runs too.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            OnCloseClicked();
        }
    }

	#endregion

	#region -- properties -----------------------------------------------------

    public string title 
    {
        get
        {
            return titleLabel.labelText;
        }

        set
        {
            titleLabel.labelText = value;
        }
    }

    public string text 
    {
        get
        {
            return textLabel.labelText;
        }

        set
        {
            textLabel.labelText = value;
        }
    }

    /// <summary>
    /// Closes before running the callback, so a callback that opens another alert is not hidden
    /// again by this close.
    /// </summary>
    public void OnCloseClicked()
    {
        Close();
        if (_closeCallback != null) 
        {
            _closeCallback();
        }
    }

    public Action closeCallback
    {
        set
        {
            _closeCallback = value;
        }
    }

    #endregion

}
