/// <summary>
/// A four-dial code safe that starts from fixed dial values. When every dial matches its digit of
/// openCode, it consumes the code paper item.
/// </summary>
public class BarSafeTaskUI : CodeButtonTaskUI {
	private string openCode = "4305";

	protected override void Reset() {
		base.Reset();
		if (buttons != null) {
			buttons[0].currentValue = 2;
			buttons[1].currentValue = 8;
			buttons[2].currentValue = 1;
			buttons[3].currentValue = 9;
		}
	}

	protected override bool GetResultStatus() {
		if (buttons[0].currentValue == Utils.CharToNumber(openCode[0]) &&
			buttons[1].currentValue == Utils.CharToNumber(openCode[1]) &&
			buttons[2].currentValue == Utils.CharToNumber(openCode[2]) &&
			buttons[3].currentValue == Utils.CharToNumber(openCode[3])) {
			// Runs on every successful check, removing the paper from the inventory panel and
			// recording it as used.
			InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_3_SAFE_CODE_PAPER);
			ClientDataVo.userData.UseItem(QuestItemType.LEVEL_3_SAFE_CODE_PAPER);

			return true;
		}
		return false;
	}

}
