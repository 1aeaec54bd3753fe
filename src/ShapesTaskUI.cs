/*
 * Four shape toggles, each a pair of buttons where clicking one hides it and shows its partner,
 * using public handlers for scene wiring. Opening returns every shape to its closed button. The
 * green one stays hidden until the lock item is no longer visible. Using that item reveals it and
 * asks the active interactive view to recheck placed items.
 */
using UnityEngine.UI;

public class ShapesTaskUI : CommonTaskUI {

	public Button yellowShape;
	public Button yellowShapeOpened;
	public Button redShape;
	public Button redShapeOpened;
	public Button blueShape;
	public Button blueShapeOpened;
	public Button greenShape;
	public Button greenShapeOpened;

	protected override void OnInit () {
		base.OnInit();
		requireLock.itemUseCallback = updateMissedParts;
	}

	protected override void OnOpen () {
		base.OnOpen();
		reset();
	}
	
	void updateMissedParts () {
		if (!requireLock.visible) {
			revertShapeState(greenShape, greenShapeOpened);
			InteractiveView.activeView.CheckPlacedItems();
		}
	}
	
	void reset () {
		revertShapeState(yellowShape, yellowShapeOpened);
		revertShapeState(redShape, redShapeOpened);
		revertShapeState(blueShape, blueShapeOpened);
		revertShapeState(greenShape, greenShapeOpened);
		// Runs after the green pair is reset, so it hides the green button again while the lock is
		// visible.
		greenShape.gameObject.SetActive(!requireLock.visible);
	}

	/// <summary>
	/// Shows the first button and hides the second, whatever their roles; the click handlers pass
	/// the partner first.
	/// </summary>
	void revertShapeState (Button newShapeState, Button oldShapeState) {
		newShapeState.gameObject.SetActive(true);
		oldShapeState.gameObject.SetActive(false);
	}

	public void onYellowShapeClicked () {
		revertShapeState(yellowShapeOpened, yellowShape);
	}

	public void onYellowShapeOpenedClicked () {
		revertShapeState(yellowShape, yellowShapeOpened);
	}

	public void onRedShapeClicked () {
		revertShapeState(redShapeOpened, redShape);
	}

	public void onRedShapeOpenedClicked () {
		revertShapeState(redShape, redShapeOpened);
	}

	public void onBlueShapeClicked () {
		revertShapeState(blueShapeOpened, blueShape);
	}

	public void onBlueShapeOpenedClicked () {
		revertShapeState(blueShape, blueShapeOpened);
	}

	public void onGreenShapeClicked () {
		revertShapeState(greenShapeOpened, greenShape);
	}

	public void onGreenShapeOpenedClicked () {
		revertShapeState(greenShape, greenShapeOpened);
	}
}
