/*
 * Switchboard panel with four lights and two power toggles. On opening, light states come from a
 * cached four-character string and toggle states come from quest steps. Flipping a toggle
 * completes or removes its power step, plus a door step for the first toggle, and then asks the
 * active view to recheck placed items. The second toggle appears only once the required lock is
 * gone, and a removed metal plate stays hidden.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class SwitchboardTaskUI : CommonTaskUI {
    private const int LIGHTS_COUNT = 4;
    private const int TOGGLES_COUNT = 2;

    private QuestStep[] TOGGLE_QUEST_STEPS = new QuestStep[TOGGLES_COUNT] { QuestStep.LEVEL_5_BEDROOM_POWER_ON, QuestStep.LEVEL_5_PC_ROOM_POWER_ON };
    /// <summary>
    /// Matches TOGGLE_QUEST_STEPS by toggle index.
    /// </summary>
    private QuestStep[] TOGGLE_DOORS_QUEST_STEPS = new QuestStep[TOGGLES_COUNT] { QuestStep.LEVEL_5_BEDROOM_DOOR_OPENED, QuestStep.NONE };

    protected ImageUI[] lights;
    protected IndexToggleUI[] toggles;
    public Image[] toggleBlocks = new Image[TOGGLES_COUNT];
    protected SwitchboardMetalPlateUI metalPlate;

    public AudioClip toggleInsertSound;
    public AudioClip toggleSwitchSound;

    private string lightsStatus = "0000";

    public SwitchboardTaskUI() {
        lights = new ImageUI[LIGHTS_COUNT];
        toggles = new IndexToggleUI[TOGGLES_COUNT];
    }

    protected override void OnInit() {
        base.OnInit();

        // Stores the current lightsStatus string under the lights cache key on every init.
        ClientDataVo.userData.WriteCachedParam(CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS, lightsStatus);

        requireLock.itemUseCallback = UpdateToggleState;
    }

    protected override void OnOpen() {
        base.OnOpen();
        // The cached light pattern is read only after the jerrycan has been used. Otherwise the
        // field keeps its own value.
        if (ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_5_BARRELS_JERRYCAN)) {
            lightsStatus = ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS, lightsStatus);
        }

        for (int i = 0; i < lights.Length; i++) {
            // Light i follows character i, with '1' meaning on. A completed generator task lights
            // all four regardless.
            lights[i].visible = lightsStatus.ToCharArray()[i] == '1' || ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_POWER_GENERATOR_TASK);
        }

        for (int i = 0; i < toggles.Length; i++) {
            toggles[i].value = ClientDataVo.userData.isQuestStepCompleted(TOGGLE_QUEST_STEPS[i]);
            // The block image is shown exactly while the toggle is on.
            toggleBlocks[i].gameObject.SetActive(toggles[i].value);
        }

        this.updateQuestSteps();
    }

    public override void updateQuestSteps() {
        if (ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_SWITCHBOARD_METAL_PLATE_REMOVED)) {
            this.metalPlate.visible = false;
        }
    }

    private void UpdateToggleState() {
        // The insert sound plays only on the change from hidden to shown, not on repeated calls.
        if (!toggles[1].visible && !requireLock.visible && toggleInsertSound != null) {
            AudioManager.PlaySound(toggleInsertSound);
        }
        toggles[1].visible = !requireLock.visible;
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index) {
        switch (child.name) {
            case "Lights":
                ParseChildrens(child, ParseLights);
                return ChildrenParseResult.CONTINUE;
            case "Toggles":
                ParseChildrens(child, ParseToggles);
                return ChildrenParseResult.CONTINUE;
            case "MetalPlate":
                metalPlate = AddComponent<SwitchboardMetalPlateUI>(child);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }
  
    private void ParseLights(Transform child) {
        ImageUI light = AddComponent<ImageUI>(child);
        // A child named like "Light_2" fills slot 2, so the suffix must be 0 to 3.
        lights[int.Parse(light.name.Split('_')[1])] = light;
    }
   
    private void ParseToggles(Transform child) {
        IndexToggleUI toggle = AddComponent<IndexToggleUI>(child);
        toggle.indexToggleValueChangeCallback = valueChangeCallback;
        toggles[toggle.index] = toggle;
    }

    protected virtual void valueChangeCallback(int index) {
        // Acts only when the toggle disagrees with its recorded quest step. A value that matches
        // saved progress, such as the one set in OnOpen, changes nothing.
        if (ClientDataVo.userData.isQuestStepCompleted(TOGGLE_QUEST_STEPS[index]) != toggles[index].value) {
            toggleBlocks[index].gameObject.SetActive(toggles[index].value);

            if (toggles[index].value) {
                ClientDataVo.userData.QuestCompleted(TOGGLE_QUEST_STEPS[index]);
                HintUI.UpdateHint();

                if (toggleSwitchSound != null) {
                    AudioManager.PlaySound(toggleSwitchSound);
                }

                // NONE marks a toggle that has no door step; only the first toggle opens a door.
                if (TOGGLE_DOORS_QUEST_STEPS[index] != QuestStep.NONE) {
                    ClientDataVo.userData.QuestCompleted(TOGGLE_DOORS_QUEST_STEPS[index]);
                }
            } else {
                ClientDataVo.userData.QuestRemoved(TOGGLE_QUEST_STEPS[index]);

                if (TOGGLE_DOORS_QUEST_STEPS[index] != QuestStep.NONE) {
                    ClientDataVo.userData.QuestRemoved(TOGGLE_DOORS_QUEST_STEPS[index]);
                }
            }

            InteractiveView.activeView.CheckPlacedItems();
        }
    }
}
