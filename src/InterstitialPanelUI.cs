/*
 * A panel that starts hidden, shows localized recommendation texts and opens a store page from its
 * download button. Closing it runs the shared game close callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class InterstitialPanelUI : PanelUI
{
	public LabelUI recommendLabel;
	public LabelUI downloadLabel;
	public LabelUI textLabel;
	
	public ButtonUI downloadButton;
	
	public  Image contentImage;
	public  Image androidLogo;
	public  Image appleLogo;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		
		visible = false;
		
		recommendLabel.Init();
		downloadLabel.Init();
		textLabel.Init();

		// After these three lines only androidLogo stays enabled.
		androidLogo.enabled = false;
		appleLogo.enabled = false;
		androidLogo.enabled = true;

		downloadButton.clickCallback = OnDownloadButtonClick;
		
		// Closing the panel hands control to ClientDataVo's game close callback.
		closePanelCallback = ClientDataVo.gameCloseCallback;
	}
	
	public override void Localize()
	{
		base.Localize ();
		recommendLabel.labelText = Locale.last_level_recommend_label;
		downloadLabel.labelText = Locale.last_level_download_text;
		textLabel.labelText = Locale.last_level_label_text;
	}
	
	protected override void OnOpen ()
	{
		base.OnOpen ();
	}
	
	private void OnDownloadButtonClick()
	{
		Application.OpenURL("market://details?id=com.example.app");
	}
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}
}
