/*
 * A slot that alternately gives out and takes back one item, with `step` meaning the item
 * currently sits in the slot, shown through `backgroundImage`. A click with nothing selected takes
 * the item and un-completes the step; a click while holding and selecting the same item type puts
 * it back and completes the step. `CheckItemActivity` is overridden, so the base hide-when-held
 * rule never applies and the slot itself stays visible.
 */
using UnityEngine;

public class QuestMultiItem : QuestItem
{
    public MonoBehaviour backgroundImage;
    public QuestStep step;
    public QuestStep[] relatedSteps;
    public bool stepByDefaultCompleted;

    protected override void OnInit()
    {
        base.OnInit();

        // Starts the slot filled on first use: only when no related step is done, the step itself
        // is not done, and the item is not held. base.OnInit already ran CheckItemActivity, so it
        // is run again here after the step may have changed.
        if (stepByDefaultCompleted && !someRelatedStepCompleted() &&
            !ClientDataVo.userData.isQuestStepCompleted(step) &&
            !ClientDataVo.userData.HasItem(itemType))
            ClientDataVo.userData.QuestCompleted(step);
        CheckItemActivity();
    }

    bool someRelatedStepCompleted()
    {
        // relatedSteps must not be null; an empty array means no related step counts.
        for (int i = 0; i < relatedSteps.Length; i++)
        {
            if (ClientDataVo.userData.isQuestStepCompleted(relatedSteps[i]))
                return true;
        }
        return false;
    }
    
    public override void CheckItemActivity()
    {
        backgroundImage.enabled = ClientDataVo.userData.isQuestStepCompleted(step);
    }
    
    public override void OnItemClick()
    {
        // Taking requires an empty selection, so clicking with some other item selected does
        // nothing.
        if (!ClientDataVo.userData.HasItem(itemType) &&
            ClientDataVo.userData.isQuestStepCompleted(step) &&
            InventaryPanelUI.GetSelectedItem() == null)
        {
            ClientDataVo.userData.PickedItem(itemType);
            InventaryPanelUI.AddItem(itemType);

            ClientDataVo.userData.QuestRemoved(step);

            if (pickupSound != null)
                AudioManager.PlaySound(pickupSound);

            MobileHandler.SendStatisticEvent("Item", "Pick", itemType.ToString());
            TutorialManager.ItemPicked(GetComponent<TutorialTipPosition>());

            HintUI.UpdateHint();
            InteractiveView.activeView.CheckPlacedItems();
        }
        else if (ClientDataVo.userData.HasItem(itemType) && isCorrectItemSelected())
        {
            ClientDataVo.userData.UnpickedItem(itemType);
            InventaryPanelUI.RemoveItem(itemType);

            ClientDataVo.userData.QuestCompleted(step);

            if (pickupSound != null)
                AudioManager.PlaySound(pickupSound);

            InventaryPanelUI.UnselectItems();
            HintUI.UpdateHint();
            InteractiveView.activeView.CheckPlacedItems();
        }
    }

    bool isCorrectItemSelected()
    {
        InventaryItemUI selectedItem = InventaryPanelUI.GetSelectedItem();
        if (selectedItem != null)
        {
            return itemType == selectedItem.type;
        }

        return false;
    }
}
