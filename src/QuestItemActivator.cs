/*
 * Keeps the item inactive until `stepToActivate` is completed, and after that applies the base
 * rule of showing it only while it is neither held nor used.
 */
using UnityEngine;

internal class QuestItemActivator : QuestItem
{
	public QuestStep stepToActivate;

    public override void CheckItemActivity()
    {
        if (ClientDataVo.userData.isQuestStepCompleted(stepToActivate))
        {
            base.CheckItemActivity();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
