/*
 * Runs a laser puzzle on a grid of 20 toggle buttons, each with its own line overlay, all created
 * at init and passed to a LaserBlockManager. A click flips a button between transparent and opaque
 * and records it in currentBlocks. It then has the manager toggle the same block and retrace the
 * beam, and caps the board at five active blocks. The task completes only when a quest step is
 * already done and the active set exactly equals the five winning indexes.
 */
using UnityEngine;
using UnityEngine.UI;



public class LasersTaskUI : CommonTaskUI {
	private const int ROW_COUNT = 5;
	private const int COLUMN_COUNT = 4;
	private const int CELL_COUNT = ROW_COUNT * COLUMN_COUNT;
	private const int MAX_ACTIVE_BLOCKS_COUNT = 5;
	/// <summary>
	/// This quest step both reveals the win dot points and unlocks the win check.
	/// </summary>
	private const QuestStep LASER_DOT_POINTS_STEP = QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION;

	private Button[] laserBlockButtons = new Button[CELL_COUNT];
	private LaserBlockLines[] laserBlockLinesArray = new LaserBlockLines[CELL_COUNT];

	private bool[] currentBlocks = new bool[CELL_COUNT];
	/// <summary>
	/// Exactly five indexes, the same as MAX_ACTIVE_BLOCKS_COUNT, so the winning set fits under the
	/// cap.
	/// </summary>
	private int[] winLaserBoxIndexes = { 3, 9, 11, 13, 17 };

	public Button laserBlockPrefab;
	public LaserBlockLines laserBlockLinesPrefab;
	public Transform laserBlocksParentPrefab;
	public Transform laserBlockLinesParentPrefab;

	public Image[] winLaserDotPoints;

	private Transform laserBlocksParent;
	private Transform laserBlockLinesParent;

	private LaserBlockManager laserBlockManager;

	protected override void OnInit() {
		base.OnInit();

		// The lines parent is added before the blocks parent, so under Unity UI sibling order the
		// buttons draw above the lines.
		laserBlockLinesParent = Instantiate(laserBlockLinesParentPrefab);
		laserBlockLinesParent.SetParent(transform, false);

		laserBlocksParent = Instantiate(laserBlocksParentPrefab);
		laserBlocksParent.SetParent(transform, false);
		
		initBlocks();
	}

	protected override void OnOpen() {
		base.OnOpen();
		updateWinLaserDotPoints(ClientDataVo.userData.isQuestStepCompleted(QuestStep.LEVEL_7_LASERS_CORRECT_COMBINATION));
		laserBlockManager.start();
	}

	private void updateWinLaserDotPoints(bool enabled) {
		for (int i = 0; i < winLaserDotPoints.Length; i++) {
			winLaserDotPoints[i].enabled = enabled;
		}
	}

	private void initBlocks() {
		for (int i = 0; i < COLUMN_COUNT; i++) {
			for (int j = 0; j < ROW_COUNT; j++) {
				// The index uses stride ROW_COUNT, as LaserBlockManager expects. It is declared
				// inside the loop so each click listener captures its own value.
				int index = (i * ROW_COUNT) + j;
				
				Button laserBlock = Instantiate(laserBlockPrefab);
				laserBlock.transform.SetParent(laserBlocksParent, false);
				laserBlock.onClick.AddListener(() => { OnButtonClick(index); });
				laserBlockButtons[index] = laserBlock;
				
				updateLaserBlockStatus(index, 0f);
				
				LaserBlockLines laserBlockLines = Instantiate(laserBlockLinesPrefab);
				laserBlockLines.transform.SetParent(laserBlockLinesParent, false);
				laserBlockLinesArray[index] = laserBlockLines;
			}
		}

		// Block 0 is where the beam starts and cannot be toggled; activateButtons also skips it.
		laserBlockButtons[0].enabled = false;
		laserBlockManager = new LaserBlockManager(laserBlockButtons, laserBlockLinesArray, ROW_COUNT, COLUMN_COUNT);
	}

	private void OnButtonClick(int index) {
		// Alpha 0 becomes 1 and 1 becomes 0. currentBlocks and the manager's block state are
		// flipped together on every click and must stay in step.
		updateLaserBlockStatus(index, 1f - laserBlockButtons[index].image.color.a);
		updateLasers(index);
		activateButtons(getCurrentBlockCount() < MAX_ACTIVE_BLOCKS_COUNT);

		if (checkForWin()) {
			Completed();
		}
	}

	private void updateLaserBlockStatus(int index, float alpha) {
		Color color = laserBlockButtons[index].image.color;
		color.a = alpha;
		laserBlockButtons[index].image.color = color;
		// A block counts as active only at alpha exactly 1.
		currentBlocks[index] = color.a == 1f;
	}
	
	private void updateLasers(int index) {
		laserBlockManager.update(index);
	}
	
	private bool checkForWin() {
		if (!ClientDataVo.userData.isQuestStepCompleted(LASER_DOT_POINTS_STEP)) {
			return false;
		}

		for (int i = 0; i < currentBlocks.Length; i++) {
			bool winLaserBlock = isWinLaserBlock(i);
			// A mismatch either way fails: an active block outside the win set, or a win block
			// left inactive.
			if ((currentBlocks[i] && !winLaserBlock) || (!currentBlocks[i] && winLaserBlock)) {
				return false;
			}
		}

		return true;
	}

	private bool isWinLaserBlock(int index) {
		for (int i = 0; i < winLaserBoxIndexes.Length; i++) {
			if (winLaserBoxIndexes[i] == index) {
				return true;
			}
		}

		return false;
	}

	private int getCurrentBlockCount() {
		int currentBlockCount = 0;
		for (int i = 0; i < currentBlocks.Length; i++) {
			if (currentBlocks[i]) {
				currentBlockCount++;
			}
		}

		return currentBlockCount;
	}

	/// <summary>
	/// At five active blocks only the active ones stay clickable, so one can be switched off; below
	/// five every block is clickable again.
	/// </summary>
	private void activateButtons(bool activate) {
		for (int i = 0; i < laserBlockButtons.Length; i++) {
			if (i > 0) {
				laserBlockButtons[i].enabled = currentBlocks[i] || activate;	
			}
		}
	}
}
