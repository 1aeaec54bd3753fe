/*
 * Runs a ball labyrinth on a 10 by 15 cell board of LabyrinthBigSquare blocks, two rows of
 * bigSquares.Length / 2 squares each. Magnet handlers ask the ball's square how far the ball
 * slides, carry the slide into the next square when the ball leaves through an open side, and then
 * tween the ball. Part handlers turn any square except the ball's own by a quarter turn. One busy
 * flag is set at the start of each slide or turn and cleared by the tween callback, so input never
 * overlaps an animation. After each slide, reached green lights turn on, and ending on the win
 * cell in square 2 with every light lit completes the task.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;


public class LabyrinthTaskUI : CommonTaskUI {
	private const int ROWS = 10;
	private const int COLUMNS = 15;

	private LabyrinthSmallSquare[][] currentSmallSquares;

	/// <summary>
	/// Pixel position of every board cell, rebuilt on each open. Indices are global row and column,
	/// and the local cell in a square is global % 5.
	/// </summary>
	private LabyrinthTaskUI.BallPosition[,] ballPositions = new LabyrinthTaskUI.BallPosition[ROWS, COLUMNS];
	private int ballRowPosition;
	private int ballColumnPosition;
	/// <summary>
	/// Squares 0 to half - 1 form the upper row and the rest the lower row. A square's column block
	/// is index % half.
	/// </summary>
	private int currentBigSquareIndex;

	/// <summary>
	/// Set while a slide or turn animates, and cleared only in the tween completion callbacks.
	/// </summary>
	private bool ongoingMovementProcess;

	public Transform[] gameParts;
	public Image finishCover;
	public Image missedMagnet;

	public LabyrinthGreenLight[] greenLights;
	/// <summary>
	/// Win cell as stored row x and column y of square 2. OnInit overwrites any serialized value
	/// with (1, 3).
	/// </summary>
	public LabyrinthTaskUI.BallPosition winBallPosition;

	public Transform gameBall;
	public LabyrinthBigSquare[] bigSquares;

	public AudioClip greenLightSound;
	public AudioClip rotationSound;
	public AudioClip movementSound;
	public AudioClip finishCoverRemoveSound;

	protected override void OnInit() {
		base.OnInit();

		initBigSquares();
		winBallPosition = new LabyrinthTaskUI.BallPosition(1, 3);

		// Lets requireLock refresh the missing-magnet image through its item callback.
		requireLock.itemUseCallback = updateMissedParts;
	}

	private void initBigSquares() {
		for (int i = 0; i < bigSquares.Length; i++) {
			bigSquares[i].init();
		}
	}

	private void resetBigSquarePositions() {
		for (int i = 0; i < bigSquares.Length; i++) {
			// Visual and logical rotation are reset together so the sprite angle and the wall
			// mapping stay in step. gameParts[i] must be the transform of bigSquares[i].
			gameParts[i].rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			bigSquares[i].resetRotation();
		}
	}

	protected override void OnOpen() {
		base.OnOpen();
		resetBigSquarePositions();
		initBallPositions(-312, 181, 40);
		initGreenLightsPositions();
	}

	/// <summary>
	/// Cell (i, j) sits at (startX + j * diff, startY - i * diff). With OnProven values from
	/// OnOpen, the start cell row 0, column 2 is at (-232, 181).
	/// </summary>
	private void initBallPositions(int startX, int startY, int diff) {
		for (int i = 0; i < ROWS; i++) {
			for (int j = 0; j < COLUMNS; j++) {
				ballPositions[i,j] = new LabyrinthTaskUI.BallPosition(startX + j * diff, startY - i * diff);
			}
		}

		ballRowPosition = 0;
		ballColumnPosition = 2;
		currentBigSquareIndex = 0;

		gameBall.localPosition = new Vector2(ballPositions[ballRowPosition, ballColumnPosition].x, ballPositions[ballRowPosition, ballColumnPosition].y);
	}

	/// <summary>
	/// Light coordinates are stored cells, so they are mapped through the square's current rotation
	/// before being compared with the ball's local cell. Only lights in the ball's square can turn
	/// on.
	/// </summary>
	private void checkGreenLights() {
		bool isAnyLightOff = false;
		for (int i = 0; i < greenLights.Length; i++) {
			if (greenLights[i].bigSquareIndex == currentBigSquareIndex 
			    && bigSquares[currentBigSquareIndex].getRotatedGreenLightRowIndex(greenLights[i].x, greenLights[i].y) == (ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE) 
			    && bigSquares[currentBigSquareIndex].getRotatedGreenLightColumnIndex(greenLights[i].x, greenLights[i].y) == (ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE)
			    && !greenLights[i].gameObject.activeSelf) {
				greenLights[i].gameObject.SetActive(true);
				if (greenLightSound != null) {
					AudioManager.PlaySound(greenLightSound);
				}
			}

			// While the cover shows, this records whether any light is still off. Once none is,
			// the cover hides and its sound plays; later calls skip this because the cover is
			// already disabled.
			if (finishCover.enabled) {
				isAnyLightOff = isAnyLightOff || !greenLights[i].gameObject.activeSelf;
			}
		}

		if (finishCover.enabled && !isAnyLightOff) {
			finishCover.enabled = isAnyLightOff;
			if (finishCoverRemoveSound != null) {
				AudioManager.PlaySound(finishCoverRemoveSound);
			}
		}
	}

	/// <summary>
	/// Needs the ball in square 2 on the screen position of the rotated win cell, with every green
	/// light lit; otherwise nothing happens.
	/// </summary>
	private void checkForWin() {						
		if (currentBigSquareIndex == 2 
		    && ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE == bigSquares[currentBigSquareIndex].getRotatedGreenLightRowIndex(winBallPosition.x, winBallPosition.y) 
		    && ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE == bigSquares[currentBigSquareIndex].getRotatedGreenLightColumnIndex(winBallPosition.x, winBallPosition.y)) {
			for (int i = 0; i < greenLights.Length; i++) {
				if (!greenLights[i].gameObject.activeSelf) {
					return;
				}
			}

			Completed();
		}
	}

	/// <summary>
	/// Every open starts with all lights off and the finish cover shown.
	/// </summary>
	private void initGreenLightsPositions() {		
		for (int i = 0; i < greenLights.Length; i++) {
			greenLights[i].gameObject.SetActive(false);
		}

		finishCover.enabled = true;
	}

	private void updateMissedParts() {
		missedMagnet.enabled = !requireLock.visible;
	}

	public void onTopMagnetClick() {
		if (!ongoingMovementProcess) {
			ongoingMovementProcess = true;

			// Non-positive count from the ball's local cell in its current square.
			int moveCount = bigSquares[currentBigSquareIndex].moveUp(ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE, ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE);
			// The target row lies above the square's top edge (0 for the upper row of squares, 5
			// for the lower), so the ball left through an open top side.
			if (ballRowPosition + moveCount < LabyrinthBigSquare.SQUARE_SIZE * (currentBigSquareIndex < (bigSquares.Length / 2) ? 0 : 1)) {
				int newBigSquareIndex = currentBigSquareIndex - (bigSquares.Length / 2);
				int rowIndex = (ballRowPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE;
				int columnIndex = ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE;

				// The square above continues the slide only if it exists and its entry cell, at
				// local row 4 in the same column, has no screen bottom wall; then its own moveUp
				// is added. For an upper-row square the target is -1 and the index negative, so &&
				// stops before that row is used.
				if (newBigSquareIndex >= 0 && !bigSquares[newBigSquareIndex].checkBottomBlock(rowIndex, columnIndex)) {
					currentBigSquareIndex = currentBigSquareIndex - (bigSquares.Length / 2);
					moveCount = moveCount + bigSquares[currentBigSquareIndex].moveUp((ballRowPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE, (ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE));
				} else {
					// Steps back by one so the ball stops on the edge row. Example: from global
					// row 7 with an open path, moveUp gives -3, the target 4 is below 5, and the
					// count becomes -2, so the ball stops at row 5.
					moveCount = moveCount + 1;
				}
			}

			onMagnetClick(moveCount, 0);
		}
	}

	public void onLeftMagnetClick() {
		if (!ongoingMovementProcess) {
			ongoingMovementProcess = true;

			int moveCount = bigSquares[currentBigSquareIndex].moveLeft(ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE, ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE);
			// The square's left edge is column 5 * (index % half). Crossing it tries the square
			// with the next lower index through that square's screen right wall, or else backs off
			// by one.
			if (ballColumnPosition + moveCount < LabyrinthBigSquare.SQUARE_SIZE * (currentBigSquareIndex % (bigSquares.Length / 2))) {
				int newBigSquareIndex = currentBigSquareIndex - 1;
				int rowIndex = ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE;
				int columnIndex = (ballColumnPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE;

				if (newBigSquareIndex >= 0 && !bigSquares[newBigSquareIndex].checkRightBlock(rowIndex, columnIndex)) {
					currentBigSquareIndex--;
					moveCount = moveCount + bigSquares[currentBigSquareIndex].moveLeft((ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE), (ballColumnPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE);
				} else {
					moveCount = moveCount + 1;
				}
			}

			onMagnetClick(0, moveCount);
		}
	}

	public void onRightMagnetClick() {
		if (!ongoingMovementProcess) {
			ongoingMovementProcess = true;

			int moveCount = bigSquares[currentBigSquareIndex].moveRight(ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE, ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE);
			// The square's last column is 5 * (1 + index % half) - 1. Crossing it tries the next
			// higher index through that square's left wall, or else steps back by one.
			if (ballColumnPosition + moveCount >= LabyrinthBigSquare.SQUARE_SIZE * (1 + (currentBigSquareIndex) % (bigSquares.Length / 2))) {
				int newBigSquareIndex = currentBigSquareIndex + 1;
				int rowIndex = ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE;
				int columnIndex = (ballColumnPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE;

				if (newBigSquareIndex <= (bigSquares.Length - 1) && !bigSquares[newBigSquareIndex].checkLeftBlock(rowIndex, columnIndex)) {
					currentBigSquareIndex++;
					moveCount = moveCount + bigSquares[currentBigSquareIndex].moveRight(ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE, (ballColumnPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE);
				} else {
					moveCount = moveCount - 1;
				}
			}

			onMagnetClick(0, moveCount);
		}
	}

	public void onBottomMagnetClick() {
		if (!ongoingMovementProcess) {
			ongoingMovementProcess = true;
			
			int moveCount = bigSquares[currentBigSquareIndex].moveDown(ballRowPosition % LabyrinthBigSquare.SQUARE_SIZE, ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE);
			// The bottom edge is 5 for the upper row and 10 for the lower. Crossing it tries the
			// square half the array further on through that square's top wall, or else steps back
			// by one.
			if (ballRowPosition + moveCount >= LabyrinthBigSquare.SQUARE_SIZE * (1 + (currentBigSquareIndex < (bigSquares.Length / 2) ? 0 : 1))) {
				int newBigSquareIndex = currentBigSquareIndex + (bigSquares.Length / 2);
				int rowIndex = (ballRowPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE;
				int columnIndex = ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE;
				
				if (newBigSquareIndex <= (bigSquares.Length - 1) && !bigSquares[newBigSquareIndex].checkTopBlock(rowIndex, columnIndex)) {
					currentBigSquareIndex = currentBigSquareIndex + (bigSquares.Length / 2);
					moveCount = moveCount + bigSquares[currentBigSquareIndex].moveDown((ballRowPosition + moveCount) % LabyrinthBigSquare.SQUARE_SIZE, ballColumnPosition % LabyrinthBigSquare.SQUARE_SIZE);
				} else {
					moveCount = moveCount - 1;
				}
			}
			
			onMagnetClick(moveCount, 0);
		}
	}

	/// <summary>
	/// Turns the cell offset into a pixel offset from the position table and starts the tween. The
	/// ball indices change at once, so the completion checks see the new cell.
	/// </summary>
	private void onMagnetClick(int diffRow, int diffColumn) {
		LabyrinthTaskUI.BallPosition ballPosition = ballPositions[ballRowPosition, ballColumnPosition];
		LabyrinthTaskUI.BallPosition newBallPosition = ballPositions[ballRowPosition + diffRow, ballColumnPosition + diffColumn];

		moveBall(newBallPosition.x - ballPosition.x, newBallPosition.y - ballPosition.y);
		ballRowPosition = ballRowPosition + diffRow;
		ballColumnPosition = ballColumnPosition + diffColumn;	
	}

	public void onGamePart0Click() {
		rotatePart(0);
	}

	public void onGamePart1Click() {
		rotatePart(1);
	}

	public void onGamePart2Click() {
		rotatePart(2);
	}

	public void onGamePart3Click() {
		rotatePart(3);
	}

	public void onGamePart4Click() {
		rotatePart(4);
	}

	public void onGamePart5Click() {
		rotatePart(5);
	}

	/// <summary>
	/// The ball's own square cannot turn. The sprite tweens by -90 degrees on z over 0.1 s, while
	/// the logical rotation advances immediately.
	/// </summary>
	private void rotatePart(int partIndex) {
		if (!ongoingMovementProcess) {
			if (currentBigSquareIndex != partIndex) {
				ongoingMovementProcess = true;
				Tweener tweener = gameParts[partIndex].DORotate(new Vector3(0f, 0f, (gameParts[partIndex].localEulerAngles.z - 90f)), 0.1f);
				tweener.OnComplete(onGamePartRotationFinish);

				bigSquares[partIndex].rotate();
				if (rotationSound != null) {
					AudioManager.PlaySound(rotationSound);
				}
			}
		}
	}

	/// <summary>
	/// Moves relative to the current local position over one second. The busy flag stays set until
	/// onGameBallMovementFinish.
	/// </summary>
	private void moveBall(float dx, float dy) {
		Tweener tweener = gameBall.DOLocalMove(new Vector3(gameBall.localPosition.x + dx, gameBall.localPosition.y + dy, 0f), 1.0f);
		tweener.OnComplete(onGameBallMovementFinish);
		if (movementSound != null) {
			AudioManager.PlaySound(movementSound);
		}
	}

	/// <summary>
	/// Lights are updated before the win check, because the win check needs every light on.
	/// </summary>
	private void onGameBallMovementFinish() {
		ongoingMovementProcess = false;

		checkGreenLights();
		checkForWin();
	}

	private void onGamePartRotationFinish() {
		ongoingMovementProcess = false;
	}

	/// <summary>
	/// Serializable int pair: ballPositions uses it for pixel coordinates, and winBallPosition for
	/// a stored row and column.
	/// </summary>
	[System.Serializable]
	public class BallPosition {
		public int x;
		public int y;
		
		public BallPosition(int x, int y) {
			this.x = x;
			this.y = y;
		}
	}
}
