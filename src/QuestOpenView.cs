/*
 * Gate for opening a view: it may require a used item, a completed quest step, or both, and
 * `QuestItemType.NONE` and `QuestStep.NONE` mark a requirement as absent. `ShowQuestTask` returns
 * true only when nothing is missing; otherwise it hands the missing requirement to `QuestTaskUI`
 * and reports false.
 */
using UnityEngine;
public class QuestOpenView : MonoBehaviour
{
	public int messageType = 0;
	public QuestItemType requireItem = QuestItemType.NONE;
    public bool AutoShowAfterComplete = true;
    public QuestStep step;
	
    public bool isCompleted
    {
        get
        {
            // With both requirements NONE the view counts as completed; the item condition is
            // checked before the step condition.
            bool isViewCompleted = true;
            if (requireItem != QuestItemType.NONE)
            {
                isViewCompleted = isViewCompleted && ClientDataVo.userData.HasUsedItem(requireItem);
            }
            if (isViewCompleted && step != QuestStep.NONE)
            {
                isViewCompleted = isViewCompleted && ClientDataVo.userData.isQuestStepCompleted(step);
            }
            return isViewCompleted;
        }
    }
    public bool ShowQuestTask(InteractiveView viewToOpen)
    {
        if (requireItem != QuestItemType.NONE && !ClientDataVo.userData.HasUsedItem(requireItem))
        {
            // Returns false even when QuestTaskUI accepts the item; the result only selects the
            // open sound or the locked sound.
            if (QuestTaskUI.instance.CheckItemToOpen(requireItem, messageType, viewToOpen, AutoShowAfterComplete))
            {
                if (openSound != null)
                    AudioManager.PlaySound(openSound);
            }
            else
            {
                if (lockedSound != null)
                    AudioManager.PlaySound(lockedSound);
            }
            return false;
        }
        else if (step != QuestStep.NONE && !ClientDataVo.userData.isQuestStepCompleted(step))
        {
            QuestTaskUI.instance.ShowTask(step, viewToOpen, null, AutoShowAfterComplete);
            // ShowTask may complete the step before returning, so the step is checked again before
            // the open sound is played.
            if (ClientDataVo.userData.isQuestStepCompleted(step) && openSound != null)
                AudioManager.PlaySound(openSound);
            return false;
        }
        return true;
    }
	
	public AudioClip lockedSound;
	public AudioClip openSound;
}
