/*
 * A vertical drag spinner that shows five stacked digit images around currentValue. Dragging
 * scales and moves the images between rest slots. On release, a drag past 0.3 of halfDragHeight
 * steps the value by one; anything shorter snaps back. A spinner dragged directly forwards the
 * same offset to the next spinner in parentTask.spinLocks and the mirrored offset to the previous
 * one, so its neighbours turn in opposite directions with it. Only the dragged spinner then
 * notifies the parent task. currentValue wraps within numberIndexes, which maps each value to a
 * sprite in imageHolder.
 */
using System;
using UnityEngine;

public class CapsuleSpinner : ClipUI {
	public CapsuleTaskUI parentTask;
	public AudioClip switchAudio;
	public SpriteHolder imageHolder;
	public int[] numberIndexes;
	private ImageUI hiddenPrevImage;
	private ImageUI prevImage;
	private ImageUI currentImage;
	private ImageUI nextImage;
	private ImageUI hiddenNextImage;
	public DragListener dragArea;
	private float halfDragHeight;
	private int _currentValue;
	public Action valueChangedCallback;

	protected override void OnInit() {
		base.OnInit();
		dragArea = AddComponent<DragListener>(transform);
		dragArea.BeginDragCallback = OnBeginSpriteDrag;
		dragArea.DragCallback = OnSpriteDrag;
		dragArea.EndDragCallback = OnEndSpriteDrag;
		// Full drag travel: a distanceY equal to this gives a resultScaleY of 1.
		halfDragHeight = dragArea.height * Main.canvasScale / 3f;
		currentValue = 0;
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index) {
		switch (child.name) {
			case "HiddenPrevNumber":
				hiddenPrevImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "PrevNumber":
				prevImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "CurrentNumber":
				currentImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "NextNumber":
				nextImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "HiddenNextNumber":
				hiddenNextImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

	private float distanceY {
		get {
			return (dragArea.cursorPos.y - dragArea.cursorInitPos.y) / Main.canvasScale;
		}
	}

	/// <summary>
	/// True only on the spinner that receives the pointer drag. Neighbours driven from it keep
	/// false, so they skip the direction check and never forward again, which stops the calls from
	/// bouncing between spinners.
	/// </summary>
	private bool isMouseDrag;
	private void OnBeginSpriteDrag() {
		isMouseDrag = true;
		OnSpriteDrag();
	}

	private void OnSpriteDrag() {
		if (_isEnabled) {
			// A direct drag is handled only while the cursor is above its start point. Forwarded
			// calls pass regardless, because the previous spinner is given a downward offset.
			if ((dragArea.cursorInitPos.y < dragArea.cursorPos.y) || !isMouseDrag) {
				// Clamped to [-1, 1]. With halfDragHeight 100, a distanceY of 150 gives 1 and -40
				// gives -0.4.
				float resultScaleY = distanceY / halfDragHeight;
				if (resultScaleY > 1) {
					resultScaleY = 1;
				} else if (resultScaleY < -1) {
					resultScaleY = -1;
				}
				if (resultScaleY >= 0) {
					spinDown(resultScaleY, halfDragHeight);
				} else if (resultScaleY < 0) {
					spinUp(resultScaleY, halfDragHeight);
				}

				if (isMouseDrag) {
					int ownIndex = Array.IndexOf(parentTask.spinLocks, this);
					// With three spinners, index 0 gives next 1 and previous 2.
					int nextIndex = (ownIndex + 1) % parentTask.spinLocks.Length;
					int prevIndex = ownIndex - 1;
					if (prevIndex < 0) {
						prevIndex = parentTask.spinLocks.Length - 1;
					}
					CapsuleSpinner nextSpinner = parentTask.spinLocks[nextIndex];
					nextSpinner.dragArea.cursorInitPos = dragArea.cursorInitPos;
					// The next spinner receives the same upward offset. The previous one receives
					// its negation and so runs spinUp.
					nextSpinner.dragArea.cursorPos = dragArea.cursorInitPos + (dragArea.cursorPos - dragArea.cursorInitPos);
					nextSpinner.OnSpriteDrag();
					CapsuleSpinner prevSpinner = parentTask.spinLocks[prevIndex];
					prevSpinner.dragArea.cursorInitPos = dragArea.cursorInitPos;
					prevSpinner.dragArea.cursorPos = dragArea.cursorInitPos - (dragArea.cursorPos - dragArea.cursorInitPos);
					prevSpinner.OnSpriteDrag();
				}
			}
		}
	}


	private void spinDown(float resultScaleY, float halfDragHeight) {
		// At resultScaleY 0 this matches the rest layout: next 0.6 at +h, current 1 at 0, prev 0.6
		// at -h. At 1, prev reaches full size at 0, current shrinks to 0.6 at +h and hiddenPrev
		// grows to 0.6 at -h, so every image has moved up one slot.
		spinNumber(nextImage, 1, 0.6f - 0.6f * resultScaleY, 0, resultScaleY * halfDragHeight * 0.5f + halfDragHeight);
		spinNumber(currentImage, 1, 1f - 0.4f * resultScaleY, 0, resultScaleY * halfDragHeight);
		spinNumber(prevImage, 1, 0.6f + 0.4f * resultScaleY, 0, resultScaleY * halfDragHeight - halfDragHeight);
		spinNumber(hiddenPrevImage, 1, resultScaleY * 0.6f, 0, resultScaleY * halfDragHeight * 0.5f - halfDragHeight * 1.5f);
	}

	private void spinUp(float resultScaleY, float halfDragHeight) {
		// Mirror of spinDown. At -1, next reaches full size at the centre, current sits at 0.6 at
		// -h, and hiddenNext grows into next's old slot at +h.
		spinNumber(hiddenNextImage, 1, -resultScaleY * 0.6f, 0, resultScaleY * halfDragHeight * 0.5f + halfDragHeight * 1.5f);
		spinNumber(nextImage, 1, 0.6f - 0.4f * resultScaleY, 0, resultScaleY * halfDragHeight + halfDragHeight);
		spinNumber(currentImage, 1, 1 + 0.4f * resultScaleY, 0, resultScaleY * halfDragHeight);
		spinNumber(prevImage, 1, 0.6f + 0.6f * resultScaleY, 0, resultScaleY * halfDragHeight * 0.5f - halfDragHeight);
	}

	private void spinNumber(ImageUI image, float scaleX, float scaleY, float posX, float posY) {
		image.transform.localScale = new Vector2(scaleX, scaleY);
		image.transform.localPosition = new Vector2(posX, posY);
	}

	void ResetDrag() {
		// Prev shows value+1 and next shows value-1. spinDown brings prev to the centre, which
		// matches the increment made on release.
		currentImage.sprite = imageHolder.spriteArray[getSpriteHolderIndex(_currentValue)];
		prevImage.sprite = imageHolder.spriteArray[getSpriteHolderIndex(_currentValue + 1)];
		nextImage.sprite = imageHolder.spriteArray[getSpriteHolderIndex(_currentValue - 1)];
		hiddenPrevImage.sprite = imageHolder.spriteArray[getSpriteHolderIndex(_currentValue + 2)];
		hiddenNextImage.sprite = imageHolder.spriteArray[getSpriteHolderIndex(_currentValue - 2)];
		
		hiddenNextImage.SetNativeSize();
		hiddenPrevImage.SetNativeSize();
		nextImage.SetNativeSize();
		prevImage.SetNativeSize();
		currentImage.SetNativeSize();
		
		// Hidden images rest at scale 0, so only three numbers are visible.
		hiddenPrevImage.transform.localScale = new Vector2(1, 0);
		hiddenPrevImage.transform.localPosition = new Vector2(1, -halfDragHeight);
		hiddenNextImage.transform.localScale = new Vector2(1, 0);
		hiddenNextImage.transform.localPosition = new Vector2(1, halfDragHeight);
		prevImage.transform.localScale = new Vector2(1, 0.6f);
		prevImage.transform.localPosition = new Vector2(1, -halfDragHeight);
		nextImage.transform.localScale = new Vector2(1, 0.6f);
		nextImage.transform.localPosition = new Vector2(1, halfDragHeight);
		currentImage.transform.localScale = new Vector2(1, 1);
		currentImage.transform.localPosition = new Vector2(0, 0);
	}

	private void OnEndSpriteDrag() {
		if (_isEnabled) {
			if ((dragArea.cursorInitPos.y < dragArea.cursorPos.y) || !isMouseDrag) {
				float distanceScaleY = distanceY / halfDragHeight;
				// A release beyond 0.3 of the travel commits a step: 0.5 increments, -0.5
				// decrements and 0.2 snaps back through ResetDrag. The switch sound plays in every
				// case.
				if (distanceScaleY > 0.3f) {
					currentValue++;
				}else if(distanceScaleY < -0.3f){
					currentValue--;
				} else {
					ResetDrag();
				}
				if (switchAudio != null) {
					AudioManager.PlaySound(switchAudio, false, 1f);
				}
				if (isMouseDrag) {
					int ownIndex = Array.IndexOf(parentTask.spinLocks, this);
					int nextIndex = (ownIndex + 1) % parentTask.spinLocks.Length;
					int prevIndex = (ownIndex - 1 + parentTask.spinLocks.Length) % parentTask.spinLocks.Length;
					CapsuleSpinner nextSpinner = parentTask.spinLocks[nextIndex];
					nextSpinner.dragArea.cursorInitPos = dragArea.cursorInitPos;
					nextSpinner.dragArea.cursorPos = dragArea.cursorInitPos + (dragArea.cursorPos - dragArea.cursorInitPos);
					nextSpinner.OnEndSpriteDrag();
					CapsuleSpinner prevSpinner = parentTask.spinLocks[prevIndex];
					prevSpinner.dragArea.cursorInitPos = dragArea.cursorInitPos;
					prevSpinner.dragArea.cursorPos = dragArea.cursorInitPos - (dragArea.cursorPos - dragArea.cursorInitPos);
					prevSpinner.OnEndSpriteDrag();
					// Called once, from the dragged spinner, after all three spinners have settled
					// their values.
					parentTask.OnSpinnerValueChanged();
				}
			}
		}
		isMouseDrag = false;
	}

	private int getSpriteHolderIndex(int spinnerIndex) {
		// Adding Length first keeps offsets down to -Length non-negative. With 10 entries, value 0
		// and offset -2 give index 8.
		return numberIndexes[(spinnerIndex + numberIndexes.Length) % numberIndexes.Length];
	}

	public int currentValue {
		get {
			return _currentValue;
		}
		set {
			// Wraps into 0..Length-1, so -1 becomes Length-1 and Length becomes 0. Every
			// assignment redraws the sprites and fires valueChangedCallback.
			_currentValue = (value + numberIndexes.Length) % numberIndexes.Length;
			ResetDrag();
			if (valueChangedCallback != null) {
				valueChangedCallback.Invoke();
			}
		}
	}

	private bool _isEnabled = true;
	public bool isEnabled {
		get {
			return _isEnabled;
		}
		set {
			_isEnabled = value;
			// Disabling snaps any half-dragged images back, and a disabled spinner ignores both
			// drag and release.
			if (!_isEnabled) {
				ResetDrag();
			}
		}
	}
}
