/// <summary>
/// Holds three CapsuleSpinner children and completes when their values equal WIN_INDEXES. Each
/// spinner gets this task as parentTask, which it uses to forward drags to its neighbours and to
/// call OnSpinnerValueChanged after a drag ends. On success all spinners are disabled. Completing
/// the task resets them to 0.
/// </summary>
public class CapsuleTaskUI : CommonTaskUI {

	public CapsuleSpinner[] spinLocks = new CapsuleSpinner[3];
	private int[] WIN_INDEXES = {2, 0, 2};

	protected override void OnInit() {
		base.OnInit();
		// Reset and the loop below need all three spinLocks entries to be already filled by
		// OnChildParse.
		Reset();
		for (var i = 0; i < spinLocks.Length; i++) {
			spinLocks[i].parentTask = this;
		}
	}

	public override void Localize() {
		base.Localize();
	}

	protected override ChildrenParseResult OnChildParse(UnityEngine.Transform child, int index) {
		switch (child.name) {
			case "CodeSpinner_1":
				spinLocks[0] = AddComponent<CapsuleSpinner>(child);
				return ChildrenParseResult.CONTINUE;
			case "CodeSpinner_2":
				spinLocks[1] = AddComponent<CapsuleSpinner>(child);
				return ChildrenParseResult.CONTINUE;
			case "CodeSpinner_3":
				spinLocks[2] = AddComponent<CapsuleSpinner>(child);
				return ChildrenParseResult.CONTINUE;
		}

		return base.OnChildParse(child, index);
	}

	public void OnSpinnerValueChanged() {
		for (var i = 0; i < spinLocks.Length; i++) {
			// The first mismatching spinner ends the check.
			if (spinLocks[i].currentValue != WIN_INDEXES[i]) {
				return;
			}
		}
		for (var j = 0; j < spinLocks.Length; j++) {
			spinLocks[j].isEnabled = false;
		}
		Completed();
	}
	protected override void OnOpen() {
		base.OnOpen();
	}

	private void Reset() {
		for (var i = 0; i < spinLocks.Length; i++) {
			spinLocks[i].currentValue = 0;
			spinLocks[i].isEnabled = true;
		}
	}

	protected override void TaskCompleted() {
		base.TaskCompleted();
		Reset();
	}
}
