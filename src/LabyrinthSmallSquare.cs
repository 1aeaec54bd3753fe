/// <summary>
/// Holds one labyrinth cell: its position x, y and four wall flags, one per side, all false until
/// set. In the shown code the big square sets the flags once from its serialized arrays and
/// afterwards only reads them. It handles rotation itself, so the cell's data never changes when
/// the block turns.
/// </summary>
public class LabyrinthSmallSquare {

	private bool topEnabled;
	private bool leftEnabled;
	private bool rightEnabled;
	private bool bottomEnabled;

	private int x;
	private int y;

	public LabyrinthSmallSquare(int x, int y) {
		this.x = x;
		this.y = y;
	}

	public int getX() {
		return x;
	}

	public void setX(int x) {
		this.x = x;
	}

	public int getY() {
		return y;
	}

	public void setY(int y) {
		this.y = y;
	}

	public bool isTopEnabled() {
		return topEnabled;
	}
	
	public void setTopEnabled(bool topEnabled) {
		this.topEnabled = topEnabled;
	}

	public bool isLeftEnabled() {
		return leftEnabled;
	}
	
	public void setLeftEnabled(bool leftEnabled) {
		this.leftEnabled = leftEnabled;
	}

	public bool isRightEnabled() {
		return rightEnabled;
	}
	
	public void setRightEnabled(bool rightEnabled) {
		this.rightEnabled = rightEnabled;
	}

	public bool isBottomEnabled() {
		return bottomEnabled;
	}
	
	public void setBottomEnabled(bool bottomEnabled) {
		this.bottomEnabled = bottomEnabled;
	}
}
