//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// Alert popup.
/// </summary>
public class Alert3ButtonUI : Alert2ButtonUI
{
	#region -- private members ------------------------------------------------
	
    private ButtonUI okButton2 = null;

    private Action _ok2Callback = null;

	#endregion


	#region -- override methods ------------------------------------------------

    /// <summary>
    /// Runs after Alert2ButtonUI and Alert1ButtonUI have wired ok and cancel, then adds the second
    /// ok button. Each level sets visible to false again, which leaves the popup hidden.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        okButton2.clickCallback = OnOk2Clicked;

        visible = false;
    }

    /// <summary>
    /// Claims OkButton2. OkButton, CancelButton and the labels fall through to the base classes.
    /// </summary>
    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "OkButton2":
                okButton2 = ClipUI.AddComponent<ButtonUI>(child.transform);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }

	#endregion

    #region -- public methods -------------------------------------------------
    public string ok2BtnLabel 
    {
        get
        {
            return okButton2.label;
        }

        set
        {
            okButton2.label = value;
        }
    }

    /// <summary>
    /// Closes, then runs the second action if one was given. A null action only closes the popup.
    /// </summary>
    private void OnOk2Clicked()
    {
        Close();
        if (_ok2Callback != null) 
        {
            _ok2Callback();
        }
    }

    public Action ok2Callback
    {
        set
        {
            _ok2Callback = value;
        }
    }

    #endregion


}
