/*
 * Runs a six-lock puzzle. OnInit clones a panel under this transform and fills it with six lock
 * buttons. Each OnOpen rolls a new random target position for every lock. A click moves one lock
 * up a step, wrapping over six positions, and then checks all locks against the targets. Locks
 * must be matched in order from the first: a mismatch resets everything unless every lock after
 * the first mismatching one is still at zero. A full match disables input, consumes the lockpick
 * item and calls Completed.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LockPickTaskUI : CommonTaskUI
{
	private const int LOCKS_COUNT = 6;
	private const int LOCK_POSITION_COUNT = 6;

	public Transform lockPanelPrefab;
	public Button lockPrefab;
	public AudioClip buttonClickSound;

	private Transform lockPanel;
	private Button[] locks = new Button[LOCKS_COUNT];
	private int[] currentLockPositions = new int[LOCKS_COUNT];
	private int[] winNumbers = new int[LOCKS_COUNT];
	private bool isEnabled = true;

	protected override void OnInit()
	{
		base.OnInit();

		lockPanel = Instantiate(lockPanelPrefab);
		lockPanel.SetParent(transform, false);
		// Puts the lock panel as the second child of this transform, which sets its draw order
		// among the task's children.
		lockPanel.SetSiblingIndex(1);

		parseLocks();
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		updateWinCombination();
	}

	private void updateWinCombination()
	{
		System.Random rand = new System.Random();
		for (int i = 0; i < winNumbers.Length; i++)
		{
			// Next's upper bound is exclusive, so each target is one of the positions 0 to 5.
			winNumbers[i] = rand.Next(0, LOCK_POSITION_COUNT);
		}
	}

	private void parseLocks()
	{
		for (int i = 0; i < LOCKS_COUNT; i++)
		{
			// The lambda needs its own copy of the index; capturing i would hand every button the
			// final loop value.
			int index = i;
			Button locker = Instantiate(lockPrefab);
			locker.transform.SetParent(lockPanel, false);
			locker.onClick.AddListener(() => { OnLockClick(index); });
			locks[index] = locker;
		}
	}

	private void OnLockClick(int index)
	{
		if (isEnabled)
		{
			playButtonClickSound();

			// Wraps within the six positions, e.g. position 5 plus one becomes (5 + 1) % 6 = 0.
			currentLockPositions[index] = (currentLockPositions[index] + 1) % LOCK_POSITION_COUNT;
			// Each step lifts the lock 25 local units, so position 3 sits at y = 75 while its x
			// stays unchanged.
			locks[index].transform.localPosition = new Vector2(locks[index].transform.localPosition.x, currentLockPositions[index] * 25);

			if (checkWinPositions())
			{
				isEnabled = false;

				InventaryPanelUI.RemoveItem(QuestItemType.LEVEL_6_LOCKPICK);
				ClientDataVo.userData.UseItem(QuestItemType.LEVEL_6_LOCKPICK);
				Completed();
			}
		}
	}

	private bool checkWinPositions()
	{
		for (int i = 0; i < LOCKS_COUNT; i++)
		{
			if (winNumbers[i] != currentLockPositions[i])
			{
				// For example, if lock 0's target is 2 and lock 0 is still at 0, moving lock 1
				// leaves it non-zero after index 0, so every lock is sent back to zero.
				if (!checkInitState(i + 1))
				{
					resetGame();
				}

				return false;
			}
		}

		return true;
	}

	private bool checkInitState(int startIndex)
	{
		for (int i = startIndex; i < LOCKS_COUNT; i++)
		{
			if (currentLockPositions[i] != 0)
			{
				return false;
			}
		}

		return true;
	}

	private void resetGame()
	{
		for (int i = 0; i < LOCKS_COUNT; i++)
		{
			currentLockPositions[i] = 0;
			locks[i].transform.localPosition = new Vector2(locks[i].transform.localPosition.x, currentLockPositions[i] * 25);
		}
	}

	private void playButtonClickSound()
	{
		if (buttonClickSound != null)
		{
			AudioManager.PlaySound(buttonClickSound);
		}
	}
}
