/*
 * Builds the laser puzzle's logical grid: one LaserBlock per button, each given its line images
 * and links to its diagonal and side neighbours. start traces the beam from block 0. update
 * toggles one block, clears every block's lines and retraces from block 0, so the beam follows the
 * current set of blocks.
 */
using UnityEngine;
using UnityEngine.UI;


public class LaserBlockManager {
	private LaserBlock[] laserBlocks;

	public LaserBlockManager(Button[] laserBlockButtons, LaserBlockLines[] laserBlockLines, int rows, int columns) {
		initLaserBlocks(laserBlockButtons, laserBlockLines, rows, columns);
	}

	private void initLaserBlocks(Button[] laserBlockButtons, LaserBlockLines[] laserBlockLines, int rows, int columns) {
		laserBlocks = new LaserBlock[laserBlockButtons.Length];

		for (int i = 0; i < laserBlocks.Length; i++) {
			LaserBlock laserBlock = new LaserBlock();
			laserBlock.setIndex(i);
			laserBlock.setBlockEnabled(false);
			laserBlock.setLaserBlockLines(laserBlockLines[i]);
			laserBlocks[i] = laserBlock;
		}

		// Blocks are numbered with stride rows, so i ± 1 are the left and right neighbours and i ±
		// rows the ones above and below; slots off the grid stay null. Example with rows 5 and
		// columns 4: block 6 gets diagonals 0, 2, 12 and 10 and sides 1, 7, 11 and 5.
		for (int i = 0; i < laserBlocks.Length; i++) {
			LaserBlock[] relatedBlocks = new LaserBlock[4];
			LaserBlock[] additionalRelatedBlocks = new LaserBlock[4];

			// Upper related blocks
			if (i > rows && i % rows != 0) {
				relatedBlocks[0] = laserBlocks[laserBlocks[i].getIndex() - (rows + 1)];					
			}
			if (i >= rows && i % rows != (rows - 1)) {
				relatedBlocks[1] = laserBlocks[laserBlocks[i].getIndex() - (rows - 1)];
			}

			// Bottom related blocks
			if (i < rows * (columns - 1) && i % rows != (rows - 1)) {
				relatedBlocks[2] = laserBlocks[laserBlocks[i].getIndex() + (rows + 1)];
			}
			if (i < rows * (columns - 1) && i % rows != 0) {
				relatedBlocks[3] = laserBlocks[laserBlocks[i].getIndex() + (rows - 1)];
			}
					
			// Upper additional related block
			if (i >= rows) {
				additionalRelatedBlocks[0] = laserBlocks[laserBlocks[i].getIndex() - rows];
			}

			// Right additional related block
			if ((i + 1) % rows != 0) {
				additionalRelatedBlocks[1] = laserBlocks[laserBlocks[i].getIndex() + 1];
			}

			// Bottom additional related block
			if (i < rows * (columns - 1)) {
				additionalRelatedBlocks[2] = laserBlocks[laserBlocks[i].getIndex() + rows];
			}

			// Left additional related block
			if (i % rows != 0) {
				additionalRelatedBlocks[3] = laserBlocks[laserBlocks[i].getIndex() - 1];
			}

			laserBlocks[i].setRelatedBlocks(relatedBlocks);
			laserBlocks[i].setAdditionalRelatedBlocks(additionalRelatedBlocks);
		}
	}

	public void start() {
		laserBlocks[0].laserStart();
	}

	public void update(int index) {
		laserBlocks[index].setBlockEnabled(!laserBlocks[index].getBlockEnabled());
		clearLasers();
		start();
	}

	private void clearLasers() {
		for (int i = 0; i < laserBlocks.Length; i++) {
			laserBlocks[i].clearLaserLines();
		}
	}
}
