/*
 * A two-stage clock puzzle with two 12-area spinners. The first button records whether the hands
 * match task1 and then switches the targets to task2. The second button completes the task only if
 * both stages were right; otherwise it returns to stage one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockTaskUI : SpinnerTaskUI {
	private bool correct;
	private int[] task1 = new int[] { 11, 4 };
	public Button buttonTask1;
	private int[] task2 = new int[] { 6, 5 };
	public Button buttonTask2;
	public Image buttonCompleted;
	protected override void SpinnerSettings() {
		spinners[0].totalAreas = 12;
		spinners[1].totalAreas = 12;
	}

	protected override void OnOpen() {
		base.OnOpen();
		updateGameStatus(true, false, task1);
		correct = false;
	}

	protected override SpinnerUI findDragableSpinner(float distance) {
		// A distance below the first spinner's width selects that spinner; any other distance
		// drives the second one.
		if (distance < spinners[0].width) {
			return spinners[0];
		}
		return spinners[1];
	}

	/// <summary>
	/// Left empty, so turning the hands never checks the answer; only the buttons do.
	/// </summary>
	protected override void SpinnerRotated() {
	}

	public void OnTask1ButtonClick() {
		correct = isCorrect;
		updateGameStatus(false, true, task2);
	}
	public void OnTask2ButtonClick() {
		correct &= isCorrect;
		buttonTask2.gameObject.SetActive(false);
		if (correct) {
			buttonCompleted.enabled = true;
			Completed();
		} else {
			updateGameStatus(true,false, task1);
		}
	}

	private void initCorrectValues(int[] values) {
		for (int i = 0; i < values.Length; i++) {
			spinners[i].correctArea = values[i];
		}
	}


	private void updateGameStatus(bool task1ButtonVisible, bool task2ButtonVisible, int[] values) {
		buttonTask1.gameObject.SetActive(task1ButtonVisible);
		buttonTask2.gameObject.SetActive(task2ButtonVisible);
		initCorrectValues(values);
	}
}
