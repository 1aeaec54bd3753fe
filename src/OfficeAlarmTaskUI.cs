/// <summary>
/// An alarm keypad that accepts the display text when it equals any entry in correctCodes. On
/// completion it resets the keypad through the base class, then removes the alarm code paper from
/// the inventory and records it as used.
/// </summary>
internal class OfficeAlarmTaskUI : KeyBoardTaskUI
{
    public string[] correctCodes;

    protected override bool isValueCorrect
    {
        get
        {
            for (int i = 0; i < correctCodes.Length; ++i)
            {
                if (displayUI.text == correctCodes[i]) return true;
            }

            return false;
        }
    }

    protected override void TaskCompleted()
    {
        base.TaskCompleted();

        InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_7_ALARM_CODE_PAPER);
        ClientDataVo.userData.UseItem(QuestItemType.LEVEL_7_ALARM_CODE_PAPER);
    }

}
