/*
 * A node in a tree of nested scene views, built from child transforms that carry an
 * InteractiveType component. Each node keeps its included child views, an optional main child and
 * a current index used for next/previous navigation. The static activeView, fade screen and fade
 * state are shared by every node. Showing a view may first load its sprite through ViewLoader
 * behind a fade-in. ViewLoaded then resets the collected views and calls ShowCurrentView, which
 * hides parent buttons, resets state and follows main children. Finally the view becomes active
 * and the screen fades out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Collections.Generic;

public class InteractiveView : ImageUI
{
	/// <summary>
	/// The view currently shown; UpdateView unloads the previous view's image before replacing it.
	/// </summary>
	public static InteractiveView activeView;
	public static ImageUI fadeScreen;
	public static Action onViewUpdatedCallback;
	
	private const float FADE_SCREEN_DURATION = 0.4F;

	private ButtonUI openButton;
	private ButtonUI closeButton;

	private int currentViewIndex;
	private InteractiveView parentView;
	private List<InteractiveView> includedItems = new List<InteractiveView>();
	private List<InteractiveView> includedMainItems = new List<InteractiveView>();
	/// <summary>
	/// -1 means no child was flagged as main during child parsing.
	/// </summary>
	private int mainViewIndex = -1;
	private QuestOpenView[] quests;
	
	private InteractibleActivator interactible;
	private InteractiveType interactiveType;

	private TutorialTipPosition _tipPos;

	/// <summary>
	/// Shared by all views so that a fade already running in the same direction is not restarted.
	/// </summary>
	public static FadeState state = FadeState.FADING_OUT;
	private static Tweener fader;
	
	protected override void PreInit ()
	{
		base.PreInit ();
		interactible = new InteractibleActivator(this);
	}

	/// <summary>
	/// Fades the shared overlay from 0 to half alpha. Calls made while a fade-in is already running
	/// are ignored, so only the first completeCallback will run.
	/// </summary>
	public static void FadeInScreen(TweenCallback completeCallback)
	{
		if (state != FadeState.FADE_IN)
		{
			state = FadeState.FADE_IN;

			// Killing the tween stops a running fade-out without running its RemoveFade
			// completion, so the screen is not hidden afterwards.
			DOTween.Kill(fader);
			fadeScreen.visible = true;
			fadeScreen.alpha = 0;
			fader = DOTween
				.ToAlpha (
					() => fadeScreen.color,
					(Color x) => fadeScreen.color = x, 0.5F, FADE_SCREEN_DURATION)
					.OnComplete(completeCallback);
		}
	}
	
	public static void FadeOutScreen()
	{
		if (state != FadeState.FADING_OUT && state != FadeState.HIDED)
		{
			state = FadeState.FADING_OUT;
			// Completing, rather than killing, jumps the fade-in to its end and runs its
			// completion callback before the fade-out starts.
			DOTween.Complete(fader);
			fadeScreen.visible = true;
			fadeScreen.alpha = 0.5F;
			fader = DOTween
				.ToAlpha(
					() => fadeScreen.color, 
					(Color x) => fadeScreen.color = x, 0, FADE_SCREEN_DURATION)
					.OnComplete(RemoveFade);
		}
	}
	
	
	/// <summary>
	/// Runs only when the fade-out tween finishes; the HIDED state makes later FadeOutScreen calls
	/// do nothing until a fade-in happens.
	/// </summary>
	private static void RemoveFade()
	{
		fadeScreen.visible = false;
		state = FadeState.HIDED;
		fader = null;
	}
	protected override void OnInit ()
	{
		base.OnInit ();
		_tipPos = GetComponent<TutorialTipPosition>();
		if (_tipPos != null)
		{
			TutorialManager.AddTip(_tipPos);
		}
		if (openButton != null)
		{
			openButton.clickCallback = OnOpenClick;
			openButton.sound = null;
		}
		
		if (closeButton != null)
		{
			closeButton.clickCallback = OnBackClick;
			closeButton.sound = null;
		}

		interactiveType = GetComponent<InteractiveType>();
		
		
		InteractiveView interView = null;

		// A view that already has a sprite clears viewImage, so imageToLoad reports an empty name
		// for it.
		if (sprite != null)
		{
			interactiveType.viewImage = string.Empty;
		}
		
		// Only entries of childMainOrder that carry an InteractiveView are kept as main-order
		// children.
		if (interactiveType.childMainOrder != null && interactiveType.childMainOrder.Length > 0)
		{
			for (int i = 0; i < interactiveType.childMainOrder.Length; i++)
			{
				interView = interactiveType.childMainOrder[i].GetComponent<InteractiveView>();
				if (interView != null)
				{
					includedMainItems.Add(interView);
				}
			}
		}
		quests = GetComponents<QuestOpenView>();

		visible = false;
		// Each view overwrites activeView here, so the value left depends on the order in which
		// views initialize.
		activeView = this;

	}
	
	/// <summary>
	/// Any child other than the two buttons is checked as a nested view and scanned for
	/// interactibles.
	/// </summary>
	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name) {
		case "OpenButton":
			openButton = AddComponent<ButtonUI>(child);
			return ChildrenParseResult.CONTINUE;
		case "CloseButton":
			closeButton = AddComponent<ButtonUI>(child);
			return ChildrenParseResult.CONTINUE;
		default:
			AddToIncludedObjects(child);
			return ChildrenParseResult.CONTINUE;
		}
	}
	
	/// <summary>
	/// The completion step of a view switch: it keeps an existing sprite, resets the views
	/// collected by SwitchToView, then shows this view.
	/// </summary>
	public void ViewLoaded(Sprite viewSprite, List<InteractiveView> resetList)
	{
		if (viewSprite != null && sprite == null)
		{
			sprite = viewSprite;
		}
		
		if (resetList != null)
		{
			for (int i = 0; i < resetList.Count; i++)
			{
				resetList[i].ResetView();
			}
		}

		ShowCurrentView();
	}
	
	
	private void UnloadImage()
	{
		// Only views with on-demand images drop their sprite; UnloadUnusedAssets then frees assets
		// that are no longer referenced.
		if (interactiveType.hasToLoadImage && sprite != null)
		{
			sprite = null;
			Resources.UnloadUnusedAssets();
		}
	}
	
	
	private void AddToIncludedObjects(Transform child)
	{
		interactiveType = child.GetComponent<InteractiveType>();
		if (interactiveType != null)
		{
			InteractiveView newView = AddComponent<InteractiveView>(child);
			newView.parentView = this;
			
			includedItems.Add(newView);
			
			// If several children are flagged as main, the last one wins, and navigation starts
			// from it.
			if (newView.isMain)
			{
				mainViewIndex = includedItems.Count - 1;
				currentViewIndex = mainViewIndex;
			}
		}
		interactible.GetInteractibles (child);
	}

	public void ShowNextView()
	{
		if (canShowNext)
		{
			// Navigation runs on the parent, because the parent owns the sibling list and the
			// current index.
			parentView.SwitchNextView();
		}
	}

	private void SwitchNextView()
	{
		// This acts only when the item at the current index is the active view, so buttons on a
		// view that is not active do nothing.
		if (includedItems.Count > 0 && includedItems[currentViewIndex] == activeView && hasNext)
		{
			currentViewIndex ++;
			SwitchToView(includedItems[currentViewIndex]);
		}

	}

	public void ShowPrevView()
	{
			if (canShowPrev)
			{
				parentView.SwitchPrevView();
			}

	}
	
	private void SwitchPrevView()
	{
		if (includedItems.Count > 0 && includedItems[currentViewIndex] == activeView && hasPrev)
		{
			currentViewIndex --;
			SwitchToView(includedItems[currentViewIndex]);
		}
	}
	
	public void GoBack()
	{
			if (canGoBack)
			{
				SwitchToView(null);
			}
			
	}

	/// <summary>
	/// With null, the method climbs from the parent to the nearest ancestor that is a view or main
	/// and has no main-order children. It collects this view and every skipped node for reset.
	/// Otherwise it resets all included items except the target.
	/// </summary>
	public void SwitchToView(InteractiveView view)
	{
		List<InteractiveView> resetList = new List<InteractiveView>();

		if (view == null)
		{
			InteractiveView targetView = parentView;
			resetList.Add(this);
			
			while (!targetView.isView && !targetView.isMain || targetView.includedMainItems.Count != 0)
			{
				resetList.Add(targetView);
				targetView = targetView.parentView;
			}
			
			view = targetView;
		}
		else
		{
			for (int i = 0; i < includedItems.Count; i++)
			{
				if (includedItems[i] != view)
				{
					resetList.Add(includedItems[i]);
				}
			}

		}
		
		// Views with an on-demand image start the fade-in and hand loading to ViewLoader; the rest
		// finish at once through ViewLoaded with no sprite.
		if (view.interactiveType.hasToLoadImage)
		{
			FadeInScreen(null);
			ViewLoader.LoadView(view, resetList);
		}
		else
		{
			view.ViewLoaded(null, resetList);
		}
	}
	
	public bool canShowNext
	{
		get
		{
			if (parentView != null && parentView.hasNext)
			{
				return true;
			}
			return false;
		}
	}
	
	/// <summary>
	/// Any main-order children disable navigation. Otherwise, with three included items, indexes 0
	/// and 1 allow next and index 2 does not.
	/// </summary>
	private bool hasNext
	{
		get
		{
			if (includedMainItems != null && includedMainItems.Count > 0)
			{
				return false;
			}
			return (currentViewIndex < includedItems.Count - 1);
		}
	}
	
	public bool canShowPrev
	{
		get 
		{
			if (parentView != null && parentView.hasPrev)
			{
				return true;
			}
			return false;
		}
	}
	
	private bool hasPrev
	{
		get 
		{
			if (includedMainItems != null && includedMainItems.Count > 0)
			{
				return false;
			}

			return (currentViewIndex > 0);
		}
	}

	/// <summary>
	/// Going back needs a grandparent, because the target is searched for above the parent.
	/// </summary>
	public bool canGoBack
	{
		get
		{
			return parentView != null && parentView.parentView != null;
		}
	}

	private void OnBackClick()
	{
		if (canGoBack)
		{
			// It goes back only when this view, its parent and its current child share the same
			// global-hierarchy flag; otherwise it resets in place and refreshes interactibles.
			if (inGlobalIerarchy == parentView.inGlobalIerarchy && includedItems[currentViewIndex].inGlobalIerarchy == inGlobalIerarchy)
			{
				GoBack();
			}
			else
			{
				ResetView();
				CheckPlacedItems();
			}
		}

		if (MainChildView != null)
		{
			// The clip comes from the main child, but the volume comes from this view's settings.
			AudioManager.PlaySound(MainChildView.interactiveType.closeAudioClip, false, interactiveType.closeSoundVolume, false, false);
		}
	}

	private void OnOpenClick()
	{
		MainChildView.Show();
	}
	
	/// <summary>
	/// With an open button, it hides all children and shows that button. Without one, it hides all
	/// of the parent's children, including this view. In both cases the index returns to the main
	/// child, or to 0.
	/// </summary>
	public void ResetView()
	{
		if (hasOpenButton)
		{
			for (int i = 0; i < includedItems.Count; i++)
			{
				includedItems[i].visible = false;
			}
			
			buttonsVisible = true;
		}
		else if (parentView != null)
		{
			for (int i = 0; i < parentView.includedItems.Count; i++)
			{
				parentView.includedItems[i].visible = false;
			}
		}
		
		if (hideImage)
		{
			isImageActive = true;
		}
		
		if (hasMainView)
		{
			currentViewIndex = mainViewIndex;
		}
		else
		{
			currentViewIndex = 0;
		}
	}
	
	public void DeactiveteObjects()
	{
		interactible.DeactivateObjects();
	}
	
	public void CheckPlacedItems()
	{
		interactible.UpdateStates();
		
		for (int i = 0; i < includedItems.Count; i++)
		{
			if (!includedItems[i].isMain && !includedItems[i].isView)
			{
				includedItems[i].CheckPlacedItems();
			}
		}
	}

	/// <summary>
	/// Refreshes interactibles on the parent and on each ancestor up to the first one that is a
	/// view or main.
	/// </summary>
	public void CheckItemActivity()
	{
		if (parentView != null)
		{
			
			InteractiveView targetView = parentView;
			targetView.CheckPlacedItems();

			while (targetView != null && !targetView.isView && !targetView.isMain)
			{
				targetView = targetView.parentView;
				if (targetView != null)
				{
					targetView.CheckPlacedItems();
				}
			}
		}
		
	}

	public void Show()
	{
		if (quests != null)
		{
			for (int i = 0; i < quests.Length; i++)
			{
				// The first QuestOpenView whose ShowQuestTask returns false stops the view from
				// opening.
				if (!quests[i].ShowQuestTask(this))
				{
					return;
				}
			}
		}

		ShowCurrentView();
	}
	
	public void ShowCurrentView()
	{
		// A global view without its sprite hands loading to ViewLoader first; ViewLoaded calls
		// this method again once the sprite is set.
		if (inGlobalIerarchy && interactiveType.hasToLoadImage && sprite == null)
		{
			FadeInScreen(null);
			ViewLoader.LoadView(this, null);
		}
		else
		{
			// The open sound plays only when the view is hidden or its image is inactive, so an
			// already open view is shown silently.
			if (!visible || (hideImage && !isImageActive))
			{
				AudioManager.PlaySound(interactiveType.openAudioClip, 
				                       false, 
				                       interactiveType.openSoundVolume, 
				                       false,
				                       false);
			}

			TutorialManager.ViewChanged(tipPos);

			if (parentView != null)
			{
				if (parentView.hasOpenButton)
				{
					parentView.buttonsVisible = false;
				}
				if (parentView.hideImage)
				{
					parentView.isImageActive = false;
				}
				parentView.DeactiveteObjects();
			}
			ResetView();
			visible = true;

			FixObjectsSiblings();

			if (hideImage)
			{
				isImageActive = true;
			}
			
			InteractiveView mainChildView = MainChildView;

			// With an open button, the view shows that button. If the main child's quests are all
			// complete, that child opens straight away and this method returns.
			if (hasOpenButton)
			{
				buttonsVisible = true;
				if (mainChildView != null)
				{
					mainChildView.ResetView();
					if (mainChildView.isQuestsCompleted)
					{
						mainChildView.ShowCurrentView();
					// When the main child is outside the global hierarchy, this view still becomes
					// active; otherwise only its interactibles are refreshed.
					if (inGlobalIerarchy && !mainChildView.inGlobalIerarchy)
					{
						UpdateView(this);
					}
					else
						{
							CheckPlacedItems();
						}
					return;
					}
				}
				UpdateView(this);
			}
			else
			{
				// Without an open button, child views are hidden and non-view children are shown
				// and reset. Then the main child opens, or this view becomes active.
				ResetChildrenViews();
				if (mainChildView != null)
				{
					mainChildView.Show();
				}
				else
				{
					UpdateView(this);
				}
			}

			InventaryPanelUI.UnselectItems();
		}

	}

	private void ResetLinkedViews()
	{
		if (resetObjects != null && resetObjects.Count > 0)
		{
			InteractiveView view = null;
			
			for (int i = 0; i < resetObjects.Count; i++)
			{
				view = resetObjects[i].GetComponent<InteractiveView>();
				if (view != null)
				{
					view.ResetView();
				}
			}
		}
	}
	
	private void FixObjectsSiblings()
	{
		if (hidebleObjects != null && hidebleObjects.Count > 0)
		{
			for (int i = 0; i < hidebleObjects.Count; i++)
			{
				hidebleObjects[i].gameObject.SetActive(false);
			}
		}
		
		if (setParentLastSibling && parentView)
		{
			parentView.transform.SetAsLastSibling();
		}
	}
	
	private void ResetChildrenViews()
	{
		for (int i = 0; i < includedItems.Count; i++)
		{
			if (includedItems[i].isView)
			{
				includedItems[i].visible = false;
			}
			else
			{
				includedItems[i].visible = true;
				includedItems[i].ResetView ();
			}
			
			if (includedItems[i].hideImage)
			{
				includedItems[i].isImageActive = true;
			}
		}
	}

	/// <summary>
	/// Only global-hierarchy views change activeView, unload the previous image and fade out; local
	/// views only run the callbacks. Linked reset objects are reset in both cases.
	/// </summary>
	private void UpdateView(InteractiveView view)
	{
		if (inGlobalIerarchy)
		{
			Utils.DebugLog("UpdateView: " + view.name);
			if (activeView != view)
			{
				activeView.UnloadImage();
				activeView = view;

				FadeOutScreen();
				
				RunCallbacks();
			}	
		}
		else
		{
			RunCallbacks ();
		}
		ResetLinkedViews();
	}

	private void RunCallbacks()
	{
		CheckPlacedItems();

		if (onViewUpdatedCallback != null)
		{
			onViewUpdatedCallback();
		}
		if (parentView != null && parentView.parentView != null)
		{
			// The grandparent hides all of its children except the parent, so only one branch
			// stays visible.
			parentView.parentView.HideOtherIncludes(parentView);
		}
		
	}
	
	public void HideOtherIncludes(InteractiveView exceptView)
	{
		// Nothing is hidden when the kept view's global-hierarchy flag differs from this one's.
		if (exceptView.inGlobalIerarchy == inGlobalIerarchy)
		{
			for (int i = 0; i < includedItems.Count; i++)
			{
				if (includedItems[i] != exceptView)
				{
					includedItems[i].visible = false;
				}
			}
		}
	}
	
	/// <summary>
	/// The open and close buttons are shown in turn: showing one hides the other.
	/// </summary>
	private bool buttonsVisible
	{
		get 
		{
			if (openButton != null)
			{
				return openButton.visible;
			}
			
			return false;
		}
		set
		{
			if (openButton != null)
			{
				openButton.visible = value;
			}

			if (closeButton != null)
			{
				closeButton.visible = !value;
			}
		}
	}
	
	public bool hasOpenButton
	{
		get
		{
			return openButton != null;
		}
	}

	/// <summary>
	/// Returns the first main-order child that has no quest or a completed quest. With no
	/// main-order children it falls back to the parsed main child, or returns null.
	/// </summary>
	private InteractiveView MainChildView
	{
		get 
		{
			if (includedMainItems.Count > 0)
			{
				QuestOpenView quest = null;
				for (int i = 0; i < includedMainItems.Count; i++) 
				{
					quest = includedMainItems[i].GetComponent<QuestOpenView>();
					if (quest != null)
					{
						if (quest.isCompleted)
						{
							return includedMainItems[i];
						}
					}
					else
					{
						return includedMainItems[i];
					}
				}
			}
			else if (hasMainView)
			{
				return includedItems[mainViewIndex];
			}
			return null;
		}
	}
	
	private bool hasMainView
	{
		get
		{
			return mainViewIndex != -1;
		}
	}

	private bool isMain
	{
		get
		{
			return interactiveType.isMain;
		}
	}
	
	private bool isView
	{
		get
		{
			return interactiveType.isView;
		}
	}
		
	private bool hideImage
	{
		get 
		{
			return interactiveType.hideImage;
		}
	}
	
	private bool inGlobalIerarchy
	{
		get
		{
			return interactiveType.inGlobalIerarchy;
		}
	}
	
	private bool setParentLastSibling
	{
		get
		{
			return interactiveType.setParentLastSibling;
		}
	}
	
	public List<Transform> resetObjects
	{
		get
		{
			return interactiveType.resetObjects;
		}
	}
	
	public List<Transform> hidebleObjects
	{
		get
		{
			return interactiveType.hidebleObjects;
		}
	}
	
	public TutorialTipPosition tipPos
	{
		get
		{
			return _tipPos;
		}
	}
	
	protected override void OnObjectDestroy ()
	{
		StopCoroutine("LoadScreenView");
		sprite = null;

		base.OnObjectDestroy ();
	}
	
	/// <summary>
	/// False only for on-demand views that still lack their sprite.
	/// </summary>
	public bool isPreloaded
	{
		get
		{
			if (interactiveType.hasToLoadImage && sprite == null)
			{
				return false;
			}
			return true;
		}
	}
	
	public string imageToLoad
	{
		get
		{
			if (interactiveType != null)
			{
				return interactiveType.viewImage;
			}
			else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// True also when the view has no quests at all.
	/// </summary>
	public bool isQuestsCompleted
	{
		get
		{
			if (quests != null && quests.Length > 0)
			{
				for (int i = 0; i < quests.Length; i++)
				{
					if (!quests[i].isCompleted)
					{
						return false;
					}
				}
			}

			return true;
		}
	}
}
