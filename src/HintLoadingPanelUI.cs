/*
 * Shows a hint loading panel with a localized label and a cancel button. It starts hidden and
 * re-enables the cancel button each time it opens. It exposes the button's click callback and
 * enabled state to callers.
 */
using DG.Tweening;
using UnityEngine;

public class HintLoadingPanelUI : PanelUI
{
	private LabelUI loadingLabel;
	private ButtonUI cancelButton;

	protected override void OnInit()
	{
		base.OnInit ();
		
		visible = false;
	}
	
	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch(child.name)
		{
			case "LoadingLabel":
				loadingLabel = ClipUI.AddComponent<LabelUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "CancelButton":
				cancelButton = ClipUI.AddComponent<ButtonUI>(child);
				return ChildrenParseResult.CONTINUE;
		}
		
		return base.OnChildParse(child, index);
	}
	
	protected override void OnOpen ()
	{
		base.OnOpen ();
		
		allowCanceling = true;
	}
	
	public override void Localize()
	{
		base.Localize();
		
		loadingLabel.labelText = Locale.hint_loading_label;
		cancelButton.label = Locale.cancel_btn_label;
	}
	
	#region Setters / getters
	
	/// <summary>
	/// Write-only: the value goes straight to the cancel button's click callback.
	/// </summary>
	public System.Action cancelCallback
	{
		set { cancelButton.clickCallback = value; }
	}
	
	public bool allowCanceling
	{
		get { return cancelButton.isEnabled; }
		set { cancelButton.isEnabled = value;  }
	}
	#endregion
}
