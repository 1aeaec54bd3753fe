/*
 * Plays an animation child named "Animation" when its quest step is not yet completed, either
 * automatically from `CheckActivity` or on a click when `autoActivate` is off. During playback the
 * controls and inventory panels are hidden, and optionally the level music and the banner. On
 * completion these are restored, and the quest task for `animationStep` is shown immediately,
 * after a delay, or already at play start when `updateStepOnPlay` is set. Subclasses hook in
 * through `OnAnimationBeginPlay` and `OnAnimationCompleted`.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QuestAnimationTrigger : MessageActivator
{
	public string animationName = string.Empty;
	public bool autoActivate = true;

    public QuestStep animationStep;
    public bool stopMusic;
    public bool freezeOnComplete;
    public bool hideAdvert;
    public bool updateStepOnPlay;
    public float stepActivationDelay;
    public Transform viewToUpdate;

	protected AnimationClipUI animationClip;

	protected override void OnInit ()
	{
		base.OnInit ();
		// animationClip is set only if a child named "Animation" was parsed; without it,
		// CheckActivation would throw on first use.
		if (animationClip != null)
		{
			ResetAnimation();
		}
	}

	void ResetAnimation()
	{
        animationClip.visible = false;
        animationClip.Stop();
		animationClip.animationCompleteCallback = OnAnimationComplete;
	}

	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name)
		{
		case "Animation" :
			animationClip = AddComponent<AnimationClipUI>(child);
			return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse (child, index);
	}

	void OnAnimationComplete(string animName)
	{
		if (freezeOnComplete)
		{
			// Holds the clip on its near-final pose (normalized 0.99) instead of hiding it.
			animationClip.FreezeOnNormalizedPos(animName, 0.99f);
		}
		else
		{
			animationClip.Stop();
			animationClip.visible = false;
		}

        // With updateStepOnPlay the task was already shown when playback began, so it is not shown
        // twice. A delay of 0 shows it at once; otherwise DOTween calls it after that many
        // seconds.
        if (!updateStepOnPlay)
        {
            if (stepActivationDelay == 0)
                ShowQuestTask();
            else
                DOVirtual.DelayedCall(stepActivationDelay, ShowQuestTask);
        }

		if (stopMusic)
		{	
			GameUI.PlayLevelMusic();
		}
		
		if (hideAdvert)
		{
			Main.UpdateScreenSize();
            MobileHandler.ShowBanner();
		}

		OnAnimationCompleted();
	}

    void ShowQuestTask()
	{
        InteractiveView view = null;
        if (viewToUpdate != null)
            view = viewToUpdate.GetComponent<InteractiveView>();

		// Undoes the panel hiding done in CheckActivation.
		InventaryPanelUI.isVisible = true;
		ControlsPanelUI.hidePanel = false;
        QuestTaskUI.instance.ShowTask(animationStep, view, null, false);
	}
	
	public void CheckActivity()
	{
		Init();
		if (autoActivate)
		{
			CheckActivation();
		}
	}
	
	public override void OnItemClick()
	{
		if (!autoActivate)
		{
			CheckActivation();
		}
	}

	protected virtual void OnAnimationBeginPlay()
	{

	}
	
	protected virtual void OnAnimationCompleted()
	{

	}
	
	void CheckActivation()
	{
        Utils.DebugLog(name + "CheckActivation");
		if (!animationClip.isPlaying)
		{
            // QuestStep.NONE means the animation is not tied to any step and may play again; a
            // completed step instead resets the clip to hidden and stopped.
            if (animationStep == QuestStep.NONE || !ClientDataVo.userData.isQuestStepCompleted(animationStep))
			{
				Utils.DebugLogWarning("Animation " + name + " begin play!");

                if (updateStepOnPlay)
                {
                    ShowQuestTask();
                }

                animationClip.visible = true;
				animationClip.Play(animationName);
                ControlsPanelUI.hidePanel = true;
				InventaryPanelUI.isVisible = false;
                if (stopMusic)
                    GameUI.StopLevelMusic();
				if (hideAdvert)
                    MobileHandler.HideBannder();
				OnAnimationBeginPlay();
			}
            else
            {
                ResetAnimation();
            }
		}
	}
}
