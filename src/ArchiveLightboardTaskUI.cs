/*
 * Runs a four-film rotation puzzle. Each colour button turns its film a quarter turn and advances
 * the matching counter in filmPositions. The puzzle is solved when every counter reaches 0, which
 * completes WIN_STEP once. Films appear only after their required items are used, which
 * requireLock reports through its item-use callback.
 */
using DG.Tweening;
using UnityEngine;

public class ArchiveLightboardTaskUI : CommonTaskUI {
	public Transform filmBlue;
	public Transform filmGreen;
	public Transform filmRed;
	public Transform filmYellow;
	private const QuestStep WIN_STEP = QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION;
	int[] filmPositions;
	protected override void OnInit() {
		base.OnInit();
		// Starting counters by index are 0 blue, 1 green, 2 red and 3 yellow. From these values
		// the solution takes 1, 2, 1 and 3 clicks. The counters are set only here and are not
		// reset on open.
		filmPositions = new int[] { 3, 2, 3, 1 };
		requireLock.itemUseCallback = updateMissedParts;
	}
	protected override void OnOpen() {
		base.OnOpen();
	}

	void updateMissedParts() {
		filmRed.gameObject.SetActive(ClientDataVo.userData.HasUsedItem(requireLock.requireItems[0]));
		filmBlue.gameObject.SetActive(ClientDataVo.userData.HasUsedItem(requireLock.requireItems[1]));
		filmGreen.gameObject.SetActive(ClientDataVo.userData.HasUsedItem(requireLock.requireItems[2]));
		filmYellow.gameObject.SetActive(ClientDataVo.userData.HasUsedItem(requireLock.requireItems[3]));
	}

	public void onBlueButtonClick() {
		// Finishing any running tween first means the +90 is added to the settled angle. Without
		// it, rapid clicks would read a mid-tween angle and leave the film off the quarter-turn
		// steps.
		DOTween.Complete(filmBlue);
		filmBlue.DORotate(new Vector3(0f, 0f, filmBlue.localEulerAngles.z + 90f), 0.1f);
		updateFilmPosition(0);
		checkCombination();
	}

	public void onGreenButtonClick() {
		DOTween.Complete(filmGreen);
		filmGreen.DORotate(new Vector3(0f, 0f, filmGreen.localEulerAngles.z + 90f), 0.1f);
		updateFilmPosition(1);
		checkCombination();
	}

	public void onRedButtonClick() {
		DOTween.Complete(filmRed);
		filmRed.DORotate(new Vector3(0f, 0f, filmRed.localEulerAngles.z + 90f), 0.1f);
		updateFilmPosition(2);
		checkCombination();
	}

	public void onYellowButtonClick() {
		DOTween.Complete(filmYellow);
		filmYellow.DORotate(new Vector3(0f, 0f, filmYellow.localEulerAngles.z + 90f), 0.1f);
		updateFilmPosition(3);
		checkCombination();
	}

	private void updateFilmPosition(int index) {
		// Wraps within 0..3, so a counter at 3 becomes 0.
		filmPositions[index] = (filmPositions[index] + 1) % 4;
	}

	private void checkCombination() {
		// Once WIN_STEP is completed, later clicks still rotate the films but no longer check the
		// combination.
		if (!ClientDataVo.userData.isQuestStepCompleted(WIN_STEP)) {
			for (var i = 0; i < filmPositions.Length; i++) {
				if (filmPositions[i] != 0) {
					return;
				}
			}
			ClientDataVo.userData.QuestCompleted(WIN_STEP);
			HintUI.UpdateHint();
		}
	}

}
