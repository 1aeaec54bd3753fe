/// <summary>
/// A code lock whose dials start at the digits of defaultCode. It opens when each dial equals the
/// matching digit of openCode, and then consumes the room paper item.
/// </summary>
public class BedroomCabinetTaskUI : CodeButtonTaskUI {
	private string openCode = "2451";
	private string defaultCode = "0000";
	protected override void Reset() {
		base.Reset();
		if (buttons != null) {
			for (var i = 0; i < buttons.Length; i++) {
				buttons[i].currentValue = Utils.CharToNumber(defaultCode[i]);
			}
		}
	}

	protected override bool GetResultStatus() {
		// Index i reads openCode[i], so the buttons must not outnumber its characters.
		for (var i = 0; i < buttons.Length; i++) {
			if (buttons[i].currentValue != Utils.CharToNumber(openCode[i])) {
				return false;
			}
		}
		InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_5_PC_ROOM_PAPER);
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_5_PC_ROOM_PAPER);
		return true;
	}
}
