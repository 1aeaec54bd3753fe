/// <summary>
/// Four-ring spinner lock with 24 areas per ring. The fourth ring is shown only once the required
/// lock item is no longer visible, which is rechecked on open and whenever that item is used.
/// Solving the lock consumes the pager item before completion.
/// </summary>
public class KitchenSpinnerUI : SpinnerTaskUI {

	protected override void OnInit() {
		base.OnInit();
		requireLock.itemUseCallback = UpdateSpinnerState; 
	}
	
	protected override void OnOpen () {
		base.OnOpen();
		UpdateSpinnerState();
	}

	protected override void AllSpinnersCorrect () {
		base.AllSpinnersCorrect();
		InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_4_PAGER);
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_4_PAGER);		
	}

	private void UpdateSpinnerState() {
		spinners[3].visible = !requireLock.visible;
	}

	protected override void SpinnerSettings () {
		spinners[0].totalAreas = 24; spinners[0].correctArea = 9;
		spinners[1].totalAreas = 24; spinners[1].correctArea = 0;
		spinners[2].totalAreas = 24; spinners[2].correctArea = 0;
		spinners[3].totalAreas = 24; spinners[3].correctArea = 0;
	}
}
