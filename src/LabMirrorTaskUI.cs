/*
 * Twenty-five toggles are built at runtime into a panel placed as the second child. The task
 * completes when exactly the toggles at WIN_LIGHT_INDEXES are on, consuming the pipe paper item.
 * Two mirror overlays hide when clicked, each recording its quest step only the first time. At
 * init their visibility follows the saved quest progress.
 */
using System;
using UnityEngine;

public class LabMirrorTaskUI : CommonTaskUI
{
    private const int LIGHTS_COUNT = 25;
    private int[] WIN_LIGHT_INDEXES = new int[] { 0, 8, 12, 19, 21 };
    private bool[] winLights      = new bool[LIGHTS_COUNT];

    public GameObject mirrorNormal;
    public GameObject mirrorBroken;

    public Transform lightPanelPrefab;
    public ToggleUI lightPrefab;

    private Transform lightPanel;
    private ToggleUI[] lights = new ToggleUI[LIGHTS_COUNT];

    public void OnMirrorNormal()
    {
        // The first click records the step and has the active view recheck placed items; later
        // clicks only hide the overlay.
        if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_LAB_MIRROR_CRACKED))
        {
            ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_5_LAB_MIRROR_CRACKED);
            InteractiveView.activeView.CheckPlacedItems();
        }
  
        mirrorNormal.SetActive(false);
    }

    public void OnMirrorBroken()
    {
        if (!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_LAB_MIRROR_BROKEN))
        {
            ClientDataVo.userData.QuestCompleted(QuestStep.LEVEL_5_LAB_MIRROR_BROKEN);

            InteractiveView.activeView.CheckPlacedItems();
            // Only the broken mirror also refreshes the hint after its step is recorded.
            HintUI.UpdateHint();
        }

        mirrorBroken.SetActive(false);
    }

    protected override void OnInit()
    {
        base.OnInit();

        lightPanel = UnityEngine.Object.Instantiate(lightPanelPrefab);
        lightPanel.SetParent(transform, false);
        // Sibling index 1 draws the panel above the first child and beneath every later sibling.
        lightPanel.SetSiblingIndex(1);
        
        parseLights();

        // Each overlay stays shown only while its quest step is not yet completed.
        mirrorBroken.SetActive(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_LAB_MIRROR_BROKEN));
        mirrorNormal.SetActive(!ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_5_LAB_MIRROR_CRACKED));
    }

    private void parseLights()
    {
        for (int i = 0; i < LIGHTS_COUNT; ++i)
        {
            ToggleUI light = UnityEngine.Object.Instantiate(lightPrefab);
            light.transform.SetParent(lightPanel, false);
            light.valueChangeCallback = valueChangeCallback;

            lights[i] = light;
            winLights[i] = checkWinLightIndex(i);
        }
    }

    /// <summary>
    /// Every toggle change rescans all twenty-five lights and ignores newVal. It returns at the
    /// first light whose state differs from its expected value.
    /// </summary>
    protected virtual void valueChangeCallback(bool newVal)
    {
        for (int i = 0; i < lights.Length; ++i)
        {
            // Any extra light on also fails: light 3 being on stops the check even when all five
            // winning lights are on.
            if (lights[i].value != checkWinLightIndex(i)) return;
        }

        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_5_LAB_PIPE_PAPER);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_5_LAB_PIPE_PAPER);

        Completed();
    }

    private bool checkWinLightIndex(int index)
    {
        for (int i = 0; i < WIN_LIGHT_INDEXES.Length; ++i)
        {
            if (WIN_LIGHT_INDEXES[i] == index) return true;
        }

        return false;
    }

}
