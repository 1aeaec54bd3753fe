/// <summary>
/// Four-ring spinner lock with 8, 12, 24 and 24 areas, and every ring's target is area 0.
/// Completion consumes the paper ball item after the base completion handling.
/// </summary>
public class LockGb24TaskUI : SpinnerTaskUI {
	
	protected override void SpinnerSettings () {
		spinners[0].totalAreas = 8; spinners[0].correctArea = 0;
		spinners[1].totalAreas = 12; spinners[1].correctArea = 0;
		spinners[2].totalAreas = 24; spinners[2].correctArea = 0;
		spinners[3].totalAreas = 24; spinners[3].correctArea = 0;
	}

	protected override void TaskCompleted () {
		base.TaskCompleted();
		InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_7_PAPER_BALL);
		ClientDataVo.userData.UseItem(QuestItemType.LEVEL_7_PAPER_BALL);		
	}
}
