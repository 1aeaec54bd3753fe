//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// Alert popup.
/// </summary>
public class Alert2ButtonUI : Alert1ButtonUI
{
	#region -- private members ------------------------------------------------
	
    private ButtonUI okButton = null;

    private Action _okCallback = null;

	#endregion


	#region -- override methods ------------------------------------------------

    /// <summary>
    /// The chain runs Alert1ButtonUI.OnInit first, which wires cancel, and then wires the ok button
    /// that this class's OnChildParse found.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        okButton.clickCallback = OnOkClicked;

        visible = false;
    }

    /// <summary>
    /// Takes OkButton and leaves every other child to Alert1ButtonUI.
    /// </summary>
    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "OkButton":
                okButton = ClipUI.AddComponent<ButtonUI>(child.transform);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }

	#endregion

    #region -- public methods -------------------------------------------------
    public string okBtnLabel 
    {
        get
        {
            return okButton.label;
        }

        set
        {
            okButton.label = value;
        }
    }

    /// <summary>
    /// Follows the same order as the cancel path: close first, then run the stored ok action. Alert
    /// replaces that action on each Show2Button or Show3Button call.
    /// </summary>
    private void OnOkClicked()
    {
        Close();
        if (_okCallback != null) 
        {
            _okCallback();
        }
    }

    public Action okCallback
    {
        set
        {
            _okCallback = value;
        }
    }

    #endregion


}
