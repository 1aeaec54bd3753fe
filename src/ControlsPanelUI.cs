/*
 * Shows previous, next and back buttons for InteractiveView.activeView, finding them by child name
 * in OnChildParse. OnInit then wires their clicks, using the buttons OnChildParse found. OnInit
 * stores a static instance, and the static properties locked, hidePanel and hideControls act on
 * it. RefreshButtons sets each button's visibility from the active view's canShowPrev, canShowNext
 * and canGoBack, then enables or disables all three. Each click handler and every view update ends
 * in RefreshButtons.
 */
using UnityEngine;
using System;

public class ControlsPanelUI : ClipUI 
{	
	private ButtonUI leftButton;
	private ButtonUI rightButton;
	private ButtonUI backButton;
	
	public static bool _controlsHidden = false;
	public static bool _locked = false;
	
	/// <summary>
	/// Holds the last panel to run OnInit. While it is null, the static setters only store their
	/// flag.
	/// </summary>
	private static ControlsPanelUI instance;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		instance = this;
		// The static flags outlive the panel, so they are reset here for each new panel.
		_locked = false;
		_controlsHidden = false;
		leftButton.clickCallback = new Action(OnLeftClick);
		rightButton.clickCallback = new Action(OnRightClick);
		backButton.clickCallback = new Action(OnBackClick);
		// Plain assignment replaces any earlier callback, so only this panel is refreshed after
		// each view update.
		InteractiveView.onViewUpdatedCallback = new Action(RefreshButtons);
		visible = true;
	}
	
	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name)
		{
			case "LeftButton" : leftButton = AddComponent<ButtonUI>(child); return ChildrenParseResult.CONTINUE;
			case "RightButton" : rightButton = AddComponent<ButtonUI>(child); return ChildrenParseResult.CONTINUE;
			case "BackButton" : backButton = AddComponent<ButtonUI>(child); return ChildrenParseResult.CONTINUE;
			case "InteractiveLabel" : AddComponent<InteractiveMessageUI>(child); return ChildrenParseResult.CONTINUE;
			default : return base.OnChildParse (child, index);
		}
	}
	
	private void OnLeftClick()
	{
		if (leftButton.visible)
		{
			if (InteractiveView.activeView != null)
			{
				InteractiveView.activeView.ShowPrevView();
			}
		}
		// Refreshes even when the button was hidden or no view is active, so the buttons always
		// re-sync after a click.
		RefreshButtons();
	}
	
	private void OnRightClick()
	{
		if (rightButton.visible)
		{
			if (InteractiveView.activeView != null)
			{
				InteractiveView.activeView.ShowNextView();
			}
		}
		RefreshButtons();
	}
	
	private void OnBackClick()
	{
		if (backButton.visible)
		{
			if (InteractiveView.activeView != null)
			{
				InteractiveView.activeView.GoBack();
			}
		}
		RefreshButtons();
	}
	
	public void RefreshButtons()
	{
		if (!_controlsHidden)
		{
			leftButton.visible = InteractiveView.activeView.canShowPrev;
			rightButton.visible = InteractiveView.activeView.canShowNext;
			backButton.visible = InteractiveView.activeView.canGoBack;
			// Buttons stay visible but disabled while a tutorial runs, after the level 1 final
			// task is done, or while the locked flag is set.
			if (TutorialManager.tutorialActive || ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_1_STEP_FINAL_TASK) || locked)
			{
				LockControls();
			}
			else 
			{
				UnLockControls();
			}	
		}
	}
	
	public static bool locked
	{
		get
		{	
			return _locked;
		}
		
		set
		{
			// The flag is stored first, so a later RefreshButtons keeps honouring it even if no
			// instance exists yet.
			_locked = value;
			if (instance != null)
			{
				if (_locked)
				{	
					instance.LockControls();
				}
				else 
				{
					instance.UnLockControls();
				}		
			}	
		}
	}
	
	public static bool hidePanel
	{
		get
		{
			if (instance != null)
			{
				// Reports the whole panel's visibility, not the buttons. It returns false when
				// there is no instance.
				return !instance.visible;
			}
			else 
			{
				return false;	
			}
		}
		
		set
		{
			if (instance != null)
			{
				instance.visible = !value;
			}
		}
	}
	
	public static bool hideControls
	{
		get
		{
			return _controlsHidden;
		}
		
		set
		{
			_controlsHidden = value;
			if (instance != null)
			{
				// True hides all three buttons. False recomputes them through RefreshButtons,
				// which also reapplies the lock state.
				if (_controlsHidden)
				{
					instance.leftButton.visible = false;
					instance.rightButton.visible = false;
					instance.backButton.visible = false;
				}
				else 
				{
					instance.RefreshButtons();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Hide ignores and leaves unchanged _controlsHidden. Show restores visibility only while
	/// controls aren't hidden and doesn't touch the enabled state.
	/// </summary>
	public void Hide()
	{
		leftButton.visible = false;
		rightButton.visible = false;
		backButton.visible = false;
	}
	
	public void Show()
	{
		if (!_controlsHidden)
		{
			leftButton.visible = InteractiveView.activeView.canShowPrev;
			rightButton.visible = InteractiveView.activeView.canShowNext;
			backButton.visible = InteractiveView.activeView.canGoBack;
		}
	}
	
	/// <summary>
	/// Locking disables input but leaves visibility as it was.
	/// </summary>
	private void LockControls()
	{
		leftButton.isEnabled = false;
		rightButton.isEnabled = false;
		backButton.isEnabled = false;	
	}
	
	private void UnLockControls()
	{
		leftButton.isEnabled = true;
		rightButton.isEnabled = true;
		backButton.isEnabled = true;	
	}
}
