/*
 * Base for ring spinner locks. It parses spinners, a centre and one shared drag area from named
 * children. Each drag on that area goes to a single ring chosen by the cursor's distance from the
 * area. Subclasses set ring sizes and targets in SpinnerSettings, which runs before the spinners
 * reset at init. A check runs after each finished spin and calls AllSpinnersCorrect, then
 * Completed, once every ring is correct.
 */
using UnityEngine;

public class SpinnerTaskUI : CommonTaskUI {
	
	protected SpinnerUI[] spinners;
	private ClipUI spinnerCenter;
	private DragListener dragArea;
	private SpinnerUI dragableSpinner;
	private float centerRadius;
	public AudioClip positionSwitchSound;
	
	protected override void OnInit () {
		base.OnInit ();
		
		// Relies on dragArea having been set from a DragArea child.
		dragArea.BeginDragCallback = OnBeginSpriteDrag;
		dragArea.DragCallback = OnSpriteDrag;
		dragArea.EndDragCallback = OnEndSpriteDrag;
		
		SpinnerSettings();
		
		if(spinnerCenter != null) {
			// Presses within this radius select no ring; without a SpinnerCenter child it stays 0.
			centerRadius = spinnerCenter.width/2;
		}
		
		resetSpinners();
	}
	
	protected virtual void SpinnerSettings () {
	}
	
	protected override ChildrenParseResult OnChildParse (Transform child, int index) {
		switch(child.name)
		{
			case "Spinners":
				spinners = new SpinnerUI[child.transform.childCount];
				ParseChildrens(child, ParseSpinners);
				return ChildrenParseResult.CONTINUE;
				
			case "SpinnerCenter":
				spinnerCenter = ClipUI.AddComponent<ClipUI>(child);
				return ChildrenParseResult.CONTINUE;

			case "DragArea":
				dragArea = ClipUI.AddComponent<DragListener>(child);
				return ChildrenParseResult.CONTINUE;
				
			default:
				return base.OnChildParse (child, index);
		}
	}
	
	void ParseSpinners(Transform child) {
		SpinnerUI spinner = ClipUI.AddComponent<SpinnerUI>(child);
		spinner.spinCompleteCallback = SpinnerRotated;
		spinners[spinner.index-1] = spinner;
	}
	
	protected virtual void SpinnerRotated() {
		if(isCorrect) {
			AllSpinnersCorrect();
			Completed();
		}
	}

	protected virtual bool isCorrect {
		get {
			for(int i=0;i<spinners.Length;i++) {
				if(!spinners[i].isCorrect) return false;
			}
			return true;
		}
	}

	protected virtual void AllSpinnersCorrect () {}

	void resetSpinners() {
		for(int i=0;i<spinners.Length;i++) {
			spinners[i].Reset();
		}
	}
	
	protected override void TaskCompleted () {
		base.TaskCompleted ();
		resetSpinners();
	}
	
	private Vector2 cursorSpritePos {
		get {
			Vector2 pos = Input.mousePosition;
			Vector2 center;
			center.x = Screen.width/2;
			center.y = Screen.height/2;
			pos -= center;
			return pos;
		}
	}
	
	private void OnBeginSpriteDrag() {
		if (!completed && dragableSpinner == null) {
			// Ignores presses after completion or during a drag. The cursor offset from the screen
			// centre is scaled by Main.canvasScale before it is compared with ring sizes.
			float dist = Vector2.Distance(cursorSpritePos, dragArea.transform.position)/Main.canvasScale;
			if(dist > centerRadius) dragableSpinner = findDragableSpinner(dist);
			if(dragableSpinner != null) dragableSpinner.OnBeginDrag(cursorSpritePos);
		}	
	}
	
	protected virtual SpinnerUI findDragableSpinner(float distance) {
		// The first ring whose half-width exceeds the distance wins, so rings are expected
		// smallest first; e.g. widths 200 and 300 with distance 120 select ring 1.
		if(distance < spinners[0].width/2) return spinners[0];
		else if(distance < spinners[1].width/2) return spinners[1];
		else if(distance < spinners[2].width/2) return spinners[2];
		else if(distance < spinners[3].width/2) return spinners[3];
		return null;
	}
	
	private void OnSpriteDrag() {
		if(dragableSpinner != null) dragableSpinner.OnDrag(cursorSpritePos);
	}
	
	private void OnEndSpriteDrag() {
		if(dragableSpinner != null) {
			dragableSpinner.OnEndDrag();
			if (positionSwitchSound != null) {
	    		AudioManager.PlaySound(positionSwitchSound);
	    	}	
		}	
		// Cleared after every drag end so the next press picks a ring afresh.
		dragableSpinner = null;
	}
}
