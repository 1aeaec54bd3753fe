/*
 * Shows a localized pop-up when its UI element is clicked. OnInit adds a ClickListener to the same
 * transform and routes its callback to OnItemClick, which shows the message for messageType and
 * plays messageSound if one is set.
 */
using UnityEngine;

public class MessageActivator : ClipUI {
	
	public int messageType = -1; 	
	public AudioClip messageSound;
	
	protected ClickListener clickListener;

	protected override void OnInit ()
	{
		base.OnInit ();
		
		this.clickListener = ClipUI.AddComponent<ClickListener>(this.transform);
		
		this.AttachClickListener();		
	}
	
	protected virtual void AttachClickListener()
	{
		this.clickListener.clickCallback = OnItemClick;
	}
	
	public virtual void OnItemClick()
	{
		this.ShowMessage();
	}
	
	public void ShowMessage()
	{
		this.ShowMessageByType(this.messageType);
	}
		
	protected void ShowMessageByType(int type)
	{
		// A negative type, such as the default -1, shows nothing and plays no sound.
		if(type >= 0)
		{
			string locKey = "interactive_message_" + type;
			string message = Locale.GetProperty(locKey);
			
			InteractiveMessageUI.ShowMessage(message, 3f);
			
			if(this.messageSound != null)
				AudioManager.PlaySound(this.messageSound, false, 1f, false, false);
		}
	}
}
