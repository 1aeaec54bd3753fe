/*
 * Drives the first-level tutorial as a step machine. Scene views register their tip positions
 * through AddTip, and each frame OnUpdate checks the inventory and the user's item history to
 * advance from the current tip to the next, keeping a help marker on the active tip. Views report
 * changes through ViewChanged and pickups through ItemPicked, and both are routed to the single
 * live instance. Handing UpdateTip the paper-knife step while that step is already active ends the
 * tutorial with a completion popup and unlocks the controls panel.
 */
using UnityEngine;
public class TutorialManager : ClipUI
{
    private static TutorialManager instance;
    /// <summary>
    /// Indexed by each tip's stepIndex and also by cast TutorialTipStep values, so those enum
    /// values must equal the stepIndex the matching tip registers under.
    /// </summary>
    private static TutorialTipPosition[] tutorialSteps = new TutorialTipPosition[5];
    
    private ClipUI helpComponent;
    private TutorialTipPosition activeTip;
    private bool _tutorialActive;
    
    protected override void OnInit()
    {
        base.OnInit();
        instance = this;
        helpComponent.visible = false;
        visible = true;
    }
        
    public void GameLoaded()
    {
        // Active only on level 1, and only while the paper knife has been neither picked nor used,
        // so a player past that point does not get the tutorial.
        _tutorialActive = ClientDataVo.userData.currentLevel == 1 && !ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_PAPER_KNIFE)
                        && !ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_PAPER_KNIFE);
    }
    
    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "HelpComponent":
                helpComponent = ClipUI.AddComponent<ClipUI>(child);
                return ChildrenParseResult.CONTINUE;
        }
        return base.OnChildParse(child, index);
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (_tutorialActive) {
            if (activeTip != null) {
                if (activeTip.step == TutorialTipStep.SELECT_HAIRPIN) {
                    ItemUI selectedItem = InventaryPanelUI.GetSelectedItem();
                    if (selectedItem != null && selectedItem.type == QuestItemType.LEVEL_1_HAIR_PIN) {
                        UpdateTip(tutorialSteps[(int)TutorialTipStep.CUPBOARD_UNLOCK]);
                        return;
                    }
                } else if (activeTip.step == TutorialTipStep.CUPBOARD_UNLOCK) {
                    if (ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_1_HAIR_PIN)) {
                        UpdateTip(tutorialSteps[(int)TutorialTipStep.PICK_PAPER_KNIFE]);
                        return;
                    }
                } else if (activeTip.step == TutorialTipStep.PICK_PAPER_KNIFE) {
                    if (ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_PAPER_KNIFE)) {
                        // Passing the step that is already active is what UpdateTip treats as
                        // completion.
                        UpdateTip(tutorialSteps[(int)TutorialTipStep.PICK_PAPER_KNIFE]);
                        return;
                    }
                }
                helpComponent.transform.position = activeTip.globalPos;
            } else {
                // With no tip yet, the cupboard-click step starts the sequence; its slot stays
                // null until a view registers it.
                UpdateTip(tutorialSteps[(int)TutorialTipStep.CUPBOARD_CLICK]);
            }
        }
    }
    
    private void UpdateTip(TutorialTipPosition tipPos)
    {
        if (_tutorialActive)
		{
			if (tipPos == null)
			{
				// A null tip hides the marker unless the current view has a tip of its own.
				if (InteractiveView.activeView.tipPos != null)
				{
					return;
				}
				helpComponent.visible = false;
			}
			else
			{
				if(tipPos.step == TutorialTipStep.PICK_HAIRPIN)
				{
					// If the hair pin is already held, the pick step is skipped and the tutorial
					// goes straight to selecting it.
					if (ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_HAIR_PIN)) {
						ItemPickedStep(tutorialSteps[(int)TutorialTipStep.SELECT_HAIRPIN]);
						return;
					}
				}
				
				if (activeTip != null && activeTip.step == TutorialTipStep.PICK_PAPER_KNIFE && tipPos.step == activeTip.step)
				{
					_tutorialActive = false;
					helpComponent.visible = false;
					Alert.Show2Button(Locale.tutorial_complete_popup_label, Locale.tutorial_complete_popup_text, Locale.tutorial_complete_btn_label);
					ControlsPanelUI.locked = false;
				}
				else
				{
					helpComponent.visible = true;
					// The stored entry for that step index becomes active, which is not
					// necessarily the object that was passed in.
					activeTip = tutorialSteps[tipPos.stepIndex];
					InteractiveMessageUI.ShowMessage(Locale.GetProperty("tutorial_step_tip_text_" + tipPos.stepIndex), 5);
				}
			}
		}
    }

    public static void AddTip(TutorialTipPosition tipPos)
    {
        if (tipPos != null) {
            tutorialSteps[tipPos.stepIndex] = tipPos;
        }
    }
    
    public static void ViewChanged(TutorialTipPosition tipPos)
    {
        if (instance != null) {
            instance.UpdateTip(tipPos);
        }
    }

    public void ItemPickedStep(TutorialTipPosition tipPos)
    {
        if (ClientDataVo.userData.HasItem(QuestItemType.LEVEL_1_HAIR_PIN)) {
            TutorialTipPosition selectHairpinTip = tutorialSteps[(int)TutorialTipStep.SELECT_HAIRPIN];
            selectHairpinTip.targetItem = InventaryPanelUI.GetInventaryItem(QuestItemType.LEVEL_1_HAIR_PIN).transform;
        }
        UpdateTip(tipPos);
    }

    public static void ItemPicked(TutorialTipPosition tipPos)
    {
        if (instance != null) {
            instance.ItemPickedStep(tipPos);
        }
    }
    
    public static bool tutorialActive
    {
        get
        {
			if (instance != null)
			{
				return instance._tutorialActive;
			}
            // With no instance yet, this reports true.
            return true;
        }
    }
}
