/*
 * Spinner that handles its own drag through a DragListener on itself and plays an optional sound
 * at drag end. It overrides OnDrag so rotation is allowed only within set angle ranges.
 */
using UnityEngine;

public class PowerGeneratorSpinnerUI : SpinnerUI {
	
	public AudioClip positionSwitchSound;
	private DragListener dragArea;
	
	protected override void OnInit() {
		base.OnInit();
		
		dragArea = ClipUI.AddComponent<DragListener>(transform);
		dragArea.BeginDragCallback = OnBeginSpriteDrag;
		dragArea.DragCallback = OnSpriteDrag;
		dragArea.EndDragCallback = OnEndSpriteDrag;
	}

	public override void OnDrag (Vector2 mousePos) {
		float ang = CalculateAngle(transform.position, mousePos);
		// dist is the cursor angle minus initAng. Rotation is applied only for 150 to 360 or -210
		// to 0; e.g. a dist of 100 is ignored and the spinner keeps its last pose.
		float dist = ang - initAng;
		
		if(dist <= 360 && dist >= 150 || dist <= 0 && dist >= -210)
			transform.rotation = Quaternion.Euler(0f, 0f, dist);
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
		OnBeginDrag(cursorSpritePos);
	}
	
	private void OnSpriteDrag() {
		OnDrag(cursorSpritePos);
	}
	
	private void OnEndSpriteDrag() {
		OnEndDrag();
		if (positionSwitchSound != null) {
			AudioManager.PlaySound(positionSwitchSound);
		}	
	}
}
