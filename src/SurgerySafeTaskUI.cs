/*
 * Nine-digit code lock whose digits start from a cached code, or from the default string when
 * nothing is cached. Each condition check compares every button's value with accessCode and saves
 * the current digits back to the cache, so the next opening restores them. Completing the lock
 * consumes the shapes paper item.
 */
#pragma warning disable 0219
using UnityEngine;

public class SurgerySafeTaskUI : DoorLockTaskUI {
    int[] accessCode = new int[] { 1, 2, 0, 3, 2, 1, 2, 0, 3 };
    string initCode = "213130210";

    protected override void PreInit() {
        initCode = ClientDataVo.userData.GetCachedParam(CachedParam.LEVEL_2_SURGERY_CODE, initCode);
        base.PreInit();
    }

    protected override void Reset() {
        for (int i = 0; i < letterBtnList.Length; i++) {
            // Appending string.Empty turns the char into a string that int.Parse can read.
            letterBtnList[i].currentValue = int.Parse(initCode[i] + string.Empty);
            letterBtnList[i].isEnabled = true;
        }

        closeButton.isEnabled = true;
    }

    protected override void GetButtonItem(Transform child) {
        ImageStateButtonUI button = AddComponent<ImageStateButtonUI>(child);
        button.clickCallback = OnButtonChange;
        // Buttons carry 1-based indexes, so index 1 maps to the first code digit and to array slot
        // 0.
        button.defImageIndex = Utils.CharToNumber(initCode[button.index - 1]);
        letterBtnList[button.index - 1] = button;
    }

    protected override bool allowToOpen {
        get {
            return true;
        }
    }

    protected override void TaskCompleted() {
        base.TaskCompleted();

        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_2_SHAPES_PAPER);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_2_SHAPES_PAPER);
    }

    protected override bool isConditionComplete {
        get {
            string code = string.Empty;
            bool result = true;
            for (int i = 0; i < letterBtnList.Length; i++) {
                code += letterBtnList[i].currentValue.ToString();
                if (accessCode[i] != letterBtnList[i].currentValue) {
                    result = false;
                }
            }

            Utils.DebugLog(code + " = 120321203");

            // The code is written on every check, whether it passes or fails, so reading this
            // property also saves progress.
            ClientDataVo.userData.WriteCachedParam(CachedParam.LEVEL_2_SURGERY_CODE, code);

            return result;
        }
    }
}
