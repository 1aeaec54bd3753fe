/*
 * Models one rotatable 5x5 block of a labyrinth. init loads four wall flags into each cell from
 * four serialized bool arrays in row-major order. The cell array never moves: rotation is a
 * quarter-turn counter from 0 to 3, and every query maps a screen row and column back to the
 * stored cell and a screen side back to the stored wall. The move methods walk from a start cell
 * in one direction and return how many cells the ball slides before a wall. The green light
 * methods map a stored cell forward to where it now appears on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabyrinthBigSquare : MonoBehaviour {

	public const int SQUARE_SIZE = 5;
	private const int ROTATIONS = 4;

	/// <summary>
	/// Indexed [row][column] and filled only by init, so every other member needs init to have run
	/// first.
	/// </summary>
	private LabyrinthSmallSquare[][] defaultSmallSquares = new LabyrinthSmallSquare[LabyrinthBigSquare.SQUARE_SIZE][];
	private LabyrinthSmallSquare[][] currentSmallSquares;

	/// <summary>
	/// Quarter turns applied, 0 to 3. Under 1 the stored left side faces up, which is one clockwise
	/// turn.
	/// </summary>
	private int rotation;

	/// <summary>
	/// Wall flags per cell, indexed row * 5 + column, so each array needs at least 25 entries.
	/// Example: row 2, column 3 reads entry 13.
	/// </summary>
	public bool[] topBlocks;
	public bool[] leftBlocks;
	public bool[] rightBlocks;
	public bool[] bottomBlocks;

	public void init() {
		int index = 0;
		for (int i = 0; i < LabyrinthBigSquare.SQUARE_SIZE; i++) {
			defaultSmallSquares[i] = new LabyrinthSmallSquare[LabyrinthBigSquare.SQUARE_SIZE];
			for (int j = 0; j < LabyrinthBigSquare.SQUARE_SIZE; j++) {
				defaultSmallSquares[i][j] = new LabyrinthSmallSquare(i, j);
				defaultSmallSquares[i][j].setTopEnabled(topBlocks[index]);
				defaultSmallSquares[i][j].setLeftEnabled(leftBlocks[index]);
				defaultSmallSquares[i][j].setRightEnabled(rightBlocks[index]);
				defaultSmallSquares[i][j].setBottomEnabled(bottomBlocks[index]);
				index = index + 1;
			}
		}

		// Both fields name the same array, because rotation is handled by index mapping rather
		// than by reordering cells.
		currentSmallSquares = defaultSmallSquares;
	}

	public void resetRotation() {
		rotation = 0;
	}

	public void rotate() {
		rotation = (rotation + 1) % LabyrinthBigSquare.ROTATIONS;
	}

	public LabyrinthSmallSquare[][] getCurrentSmallSquares() {
		return currentSmallSquares;
	}

	/// <summary>
	/// Inverse of getRotatedRowIndex/getRotatedColumnIndex: gives the screen row where a stored
	/// cell now appears. Example at rotation 1: stored (1, 3) shows at row 3, column 5 - 1 - 1 = 3.
	/// </summary>
	public int getRotatedGreenLightRowIndex(int rowIndex, int columnIndex) {
		if (rotation == 1) {
			// Rotation 90 degree
			return columnIndex;
		} else if (rotation == 2) {
			// Rotation 180 degree
			return (LabyrinthBigSquare.SQUARE_SIZE - rowIndex - 1) % LabyrinthBigSquare.SQUARE_SIZE;
		} else if (rotation == 3) {
			// Rotation 270 degree
			return LabyrinthBigSquare.SQUARE_SIZE - columnIndex - 1;
		}

		return rowIndex;
	}

	public int getRotatedGreenLightColumnIndex(int rowIndex, int columnIndex) {
		if (rotation == 1) {
			// Rotation 90 degree
			return LabyrinthBigSquare.SQUARE_SIZE - rowIndex - 1;
		} else if (rotation == 2) {
			// Rotation 180 degree
			return (LabyrinthBigSquare.SQUARE_SIZE - columnIndex - 1) % LabyrinthBigSquare.SQUARE_SIZE;
		} else if (rotation == 3) {
			// Rotation 270 degree
			return rowIndex;
		}

		return columnIndex;
	}
	
	/// <summary>
	/// Gives the stored row shown at a screen cell. Example at rotation 1: screen (0, 0) reads
	/// stored row 4 - 0 = 4 and column 0, the stored bottom-left cell, which a clockwise turn
	/// brings to the top-left.
	/// </summary>
	private int getRotatedRowIndex(int rowIndex, int columnIndex) {
		if (rotation == 1) {
			// Rotation 90 degree
			return LabyrinthBigSquare.SQUARE_SIZE - columnIndex - 1;
		} else if (rotation == 2) {
			// Rotation 180 degree
			return (LabyrinthBigSquare.SQUARE_SIZE - rowIndex - 1) % LabyrinthBigSquare.SQUARE_SIZE;
		} else if (rotation == 3) {
			// Rotation 270 degree
			return columnIndex;
		}

		return rowIndex;
	}

	private int getRotatedColumnIndex(int rowIndex, int columnIndex) {
		if (rotation == 1) {
			// Rotation 90 degree
			return rowIndex;
		} else if (rotation == 2) {
			// Rotation 180 degree
			return (LabyrinthBigSquare.SQUARE_SIZE - columnIndex - 1) % LabyrinthBigSquare.SQUARE_SIZE;
		} else if (rotation == 3) {
			// Rotation 270 degree
			return LabyrinthBigSquare.SQUARE_SIZE - rowIndex - 1;
		}
		
		return columnIndex;
	}

	/// <summary>
	/// Walks upward from the start row, testing each cell's screen top wall and counting -1 per
	/// free cell. Example: from row 3 with a wall above row 1, rows 3 and 2 are free, so it returns
	/// -2. With no wall it returns -(row + 1), one row past the top edge, which callers treat as
	/// leaving the square.
	/// </summary>
	public int moveUp(int rowPosition, int columnPosition) {
		int startRow = rowPosition;
		int moveBallCount = 0;
		for (int rowIndex = startRow; rowIndex >= 0; rowIndex--) {
			if (checkTopBlock(currentSmallSquares[getRotatedRowIndex(rowIndex, columnPosition)][getRotatedColumnIndex(rowIndex, columnPosition)])) {
				return moveBallCount;
			}
			moveBallCount--;
		}

		return moveBallCount;
	}

	/// <summary>
	/// Same walk to the right with a positive count. An open path returns 5 - column, landing one
	/// column past the right edge.
	/// </summary>
	public int moveRight(int rowPosition, int columnPosition) {
		int startColumn = columnPosition;
		int moveBallCount = 0;
		for (int columnIndex = startColumn; columnIndex < LabyrinthBigSquare.SQUARE_SIZE; columnIndex++) {
			if (checkRightBlock(currentSmallSquares[getRotatedRowIndex(rowPosition, columnIndex)][getRotatedColumnIndex(rowPosition, columnIndex)])) {
				return moveBallCount;
			}
			moveBallCount++;
		}

		return moveBallCount;
	}

	/// <summary>
	/// Mirror of moveRight toward column 0. An open path returns -(column + 1).
	/// </summary>
	public int moveLeft(int rowPosition, int columnPosition) {
		int startColumn = columnPosition;
		int moveBallCount = 0;
		for (int columnIndex = startColumn; columnIndex >= 0; columnIndex--) {
			if (checkLeftBlock(currentSmallSquares[getRotatedRowIndex(rowPosition, columnIndex)][getRotatedColumnIndex(rowPosition, columnIndex)])) {
				return moveBallCount;
			}
			moveBallCount--;
		}

		return moveBallCount;
	}

	/// <summary>
	/// Mirror of moveUp toward the last row. An open path returns 5 - row.
	/// </summary>
	public int moveDown(int rowPosition, int columnPosition) {
		int startRow = rowPosition;
		int moveBallCount = 0;
		for (int rowIndex = startRow; rowIndex < LabyrinthBigSquare.SQUARE_SIZE; rowIndex++) {
			if (checkBottomBlock(currentSmallSquares[getRotatedRowIndex(rowIndex, columnPosition)][getRotatedColumnIndex(rowIndex, columnPosition)])) {
				return moveBallCount;
			}
			moveBallCount++;
		}

		return moveBallCount;
	}

	/// <summary>
	/// The public checks take screen coordinates and a screen side, so a neighbouring square can be
	/// tested at the cell where the ball would enter it.
	/// </summary>
	public bool checkTopBlock(int rowPosition, int columnPosition) {
		return checkTopBlock(currentSmallSquares[getRotatedRowIndex(rowPosition, columnPosition)][getRotatedColumnIndex(rowPosition, columnPosition)]);
	}

	public bool checkLeftBlock(int rowPosition, int columnPosition) {
		return checkLeftBlock(currentSmallSquares[getRotatedRowIndex(rowPosition, columnPosition)][getRotatedColumnIndex(rowPosition, columnPosition)]);
	}

	public bool checkRightBlock(int rowPosition, int columnPosition) {
		return checkRightBlock(currentSmallSquares[getRotatedRowIndex(rowPosition, columnPosition)][getRotatedColumnIndex(rowPosition, columnPosition)]);
	}

	public bool checkBottomBlock(int rowPosition, int columnPosition) {
		return checkBottomBlock(currentSmallSquares[getRotatedRowIndex(rowPosition, columnPosition)][getRotatedColumnIndex(rowPosition, columnPosition)]);
	}

	/// <summary>
	/// Picks which stored wall now faces up: after one turn the stored left side, after two the
	/// bottom, after three the right.
	/// </summary>
	private bool checkTopBlock(LabyrinthSmallSquare smallSquare) {
		if (rotation == 1) {
			// Rotation 90 degree
			return smallSquare.isLeftEnabled();
		} else if (rotation == 2) {
			// Rotation 180 degree
			return smallSquare.isBottomEnabled();
		} else if (rotation == 3) {
			// Rotation 270 degree
			return smallSquare.isRightEnabled();
		}

		return smallSquare.isTopEnabled();
	}

	private bool checkLeftBlock(LabyrinthSmallSquare smallSquare) {
		if (rotation == 1) {
			// Rotation 90 degree
			return smallSquare.isBottomEnabled();
		} else if (rotation == 2) {
			// Rotation 180 degree
			return smallSquare.isRightEnabled();
		} else if (rotation == 3) {
			// Rotation 270 degree
			return smallSquare.isTopEnabled();
		}
		
		return smallSquare.isLeftEnabled();
	}

	private bool checkRightBlock(LabyrinthSmallSquare smallSquare) {
		if (rotation == 1) {
			// Rotation 90 degree
			return smallSquare.isTopEnabled();
		} else if (rotation == 2) {
			// Rotation 180 degree
			return smallSquare.isLeftEnabled();
		} else if (rotation == 3) {
			// Rotation 270 degree
			return smallSquare.isBottomEnabled();
		}
		
		return smallSquare.isRightEnabled();
	}

	private bool checkBottomBlock(LabyrinthSmallSquare smallSquare) {
		if (rotation == 1) {
			// Rotation 90 degree
			return smallSquare.isRightEnabled();
		} else if (rotation == 2) {
			// Rotation 180 degree
			return smallSquare.isTopEnabled();
		} else if (rotation == 3) {
			// Rotation 270 degree
			return smallSquare.isLeftEnabled();
		}

		return smallSquare.isBottomEnabled();
	}
}
