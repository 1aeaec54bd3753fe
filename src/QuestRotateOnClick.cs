/*
 * Rotates the object to a set local Euler angle when it is clicked, using a DOTween tween, and can
 * rotate it back to its starting rotation on a later click. If a quest step is set, finishing a
 * forward rotation records that step and refreshes the hints and the parent InteractiveView. On
 * init, a step that is already completed snaps the object straight to the rotated pose.
 */
using UnityEngine;
using DG.Tweening;

public class QuestRotateOnClick : ClipUI
{
	public float rotationX = 0.0f;
	public float rotationY = 0.0f;
	public float rotationZ = 0.0f;
	public float rotationDuration = 0.2f;
	public AudioClip rotateSound;

    public bool allowRotateBack = true;

	public QuestStep completeStep = QuestStep.NONE;
	
	private ClickListener clickHandler = null;
	private bool rotated = false;
	private Quaternion initRotation;
	private Tweener rotationTweener = null;

	protected override void OnInit ()
	{
		base.OnInit ();

		clickHandler = AddComponent<ClickListener>(transform);
		clickHandler.clickCallback = OnClick;

		// The starting rotation is captured before the possible snap, so rotating back returns to
		// the scene's own pose rather than the rotated one.
		initRotation = transform.localRotation;
		if(completeStep != QuestStep.NONE && ClientDataVo.userData.isQuestStepCompleted(completeStep))
		{
			transform.localRotation = Quaternion.Euler(rotationX, rotationY, rotationZ);
			rotated = true;
		}
	}
	
	private void OnClick()
	{
		// Clicks are ignored while a tween runs, because rotationTweener is cleared only in
		// OnRotationCompleted.
		if(rotationTweener != null)
			return;
		
		// Once the object is rotated with allowRotateBack off, every later click does nothing.
		if(allowRotateBack || !rotated)
		{
			if(!rotated)
				rotationTweener = transform.DOLocalRotate(new Vector3(rotationX, rotationY, rotationZ), rotationDuration, RotateMode.FastBeyond360).OnComplete(OnRotationCompleted);
			else
				rotationTweener = transform.DOLocalRotate(initRotation.eulerAngles, rotationDuration, RotateMode.FastBeyond360).OnComplete(OnRotationCompleted);
			
			// The flag flips when the tween starts, so OnRotationCompleted already sees the target
			// state.
			rotated = !rotated;
			
			if(rotateSound != null)
				AudioManager.PlaySound(rotateSound);
		}
	}

    private void OnRotationCompleted()
	{
		rotationTweener = null;
		
		// Only a forward rotation records the step. Rotating back never undoes it.
		if(rotated && completeStep != QuestStep.NONE)
		{
			
			ClientDataVo.userData.QuestCompleted(completeStep);
			HintUI.UpdateHint();
           
			
			InteractiveView view = transform.parent.GetComponent<InteractiveView>();
			if(view != null)
            {
                view.CheckItemActivity();
                view.CheckPlacedItems();
            }
		}
	}
}
