/*
 * Shows transient text on the last initialized label through the static ShowMessage. The text
 * fades in over 0.2 s, starts fading out at duration seconds, then is hidden. ShowMessage does
 * nothing while no instance exists.
 */
using UnityEngine;
using DG.Tweening;

public class InteractiveMessageUI : LabelUI 
{
	private static InteractiveMessageUI instance;
	
	private Sequence labelSeq;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		instance = this;
		visible = false;
	}
	
	private void ActivateMessage(string text, float duration)
	{
		if (labelSeq != null)
		{
			// Kill(false) skips OnComplete, so the old sequence can't hide the new text.
			labelSeq.Kill(false);
		}
		labelText = text;
        textAlpha = 0.0f;
        visible = true;
        labelSeq = DOTween.Sequence();
        labelSeq.Append(DOTween.ToAlpha(()=> textColor, x=> textColor = x, 1, 0.2f));
        // Insert uses an absolute time. With the default of 3 the text is fully shown from 0.2 s
        // and gone by 3.2 s.
        labelSeq.Insert(duration, DOTween.ToAlpha(()=> textColor, x=> textColor = x, 0, 0.2f));
        labelSeq.OnComplete(OnMessageDisappear);
	}
	
	private void OnMessageDisappear()
	{
		labelSeq = null;
		visible = false;
	}
	
	public static void ShowMessage(string text, float duration = 3)
	{
		if (instance != null)
		{
			instance.ActivateMessage(text, duration);
		}
	}
}
