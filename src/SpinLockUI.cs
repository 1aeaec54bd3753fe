/*
 * One digit wheel from 0 to 9, turned by dragging sideways. The PrevNumber, CurrentNumber and
 * NextNumber children show the digit and its neighbours from imageHolder.spriteArray. While
 * dragging, the current image narrows and slides, and the neighbour on the other side widens to
 * fill the gap. On release, a long enough drag steps the value; otherwise the images snap back.
 * Setting currentValue wraps it, redraws through ResetDrag and invokes valueChangedCallback.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpinLockUI : ClipUI
{
	public AudioClip switchAudio;
	public SpriteHolder imageHolder;

	private ImageUI prevImage;
	private ImageUI currentImage;
	private ImageUI nextImage;

	private DragListener dragArea;
	private float halfDragWidth;

	private bool _isEnabled = true;
	private int _currentValue;

	public Action valueChangedCallback;

	protected override void OnInit()
	{
		base.OnInit();

		dragArea = AddComponent<DragListener>(transform);
		dragArea.BeginDragCallback = OnBeginSpriteDrag;
		dragArea.DragCallback = OnSpriteDrag;
		dragArea.EndDragCallback = OnEndSpriteDrag;

		// Half the drag area's width is both the drag distance for a full swing and the offset
		// where hidden neighbours wait.
		halfDragWidth = dragArea.width * Main.canvasScale / 2f;

		// Draws digit 0 and its neighbours at rest before any drag.
		currentValue = 0;
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		switch (child.name)
		{
			case "PrevNumber":
			{
				prevImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			}

			case "CurrentNumber":
			{
				currentImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			}

			case "NextNumber":
			{
				nextImage = AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			}
		}

		return base.OnChildParse(child, index);
	}

	private Vector2 cursorSpritePos
	{
		get
		{
			Vector2 mousePos = Input.mousePosition;
			Vector2 halfScreen;
			halfScreen.x = Screen.width / 2;
			halfScreen.y = Screen.height / 2;
			mousePos -= halfScreen;
			mousePos /= Main.canvasScale;

			return mousePos;
		}
	}

	private float distanceX
	{
		get
		{
			return (dragArea.cursorPos.x - dragArea.cursorInitPos.x) / Main.canvasScale;
		}
	}

	private void OnBeginSpriteDrag()
	{
		OnSpriteDrag();
	}

	private void OnSpriteDrag()
	{
		if (_isEnabled)
		{
			float ratio = distanceX / halfDragWidth;
			if (ratio > 1f)
			{
				ratio = 1f;
			}
			else if (ratio < -1f)
			{
				ratio = -1f;
			}

			if (ratio >= 0)
			{
				currentImage.transform.localScale = new Vector2(1f - ratio, 1f);
				currentImage.transform.localPosition = new Vector2(ratio * halfDragWidth, 0f);
				nextImage.transform.localScale = new Vector2(ratio, 1f);
				nextImage.transform.localPosition = new Vector2(ratio * halfDragWidth - halfDragWidth, 0f);
				prevImage.transform.localScale = new Vector2(0f, 1f);
				prevImage.transform.localPosition = new Vector2(-halfDragWidth, 0f);
			}
			else if (ratio < 0)
			{
				currentImage.transform.localScale = new Vector2(1f + ratio, 1f);
				currentImage.transform.localPosition = new Vector2(ratio * halfDragWidth, 0f);
				// Dragging left reveals the previous digit from the right side while the next
				// image stays collapsed.
				prevImage.transform.localScale = new Vector2(-ratio, 1f);
				prevImage.transform.localPosition = new Vector2(ratio * halfDragWidth + halfDragWidth, 0f);
				nextImage.transform.localScale = new Vector2(0f, 1f);
				nextImage.transform.localPosition = new Vector2(halfDragWidth, 0f);
			}
		}
	}

	private void ResetDrag()
	{
		int nextIndex = _currentValue + 1;
		int prevIndex = _currentValue - 1;

		// Neighbours wrap around the wheel: value 9 shows 0 as next, and value 0 shows 9 as
		// previous. spriteArray needs at least ten entries.
		if (nextIndex > 9)
		{
			nextIndex = 0;
		}
		if (prevIndex < 0)
		{
			prevIndex = 9;
		}

		currentImage.sprite = imageHolder.spriteArray[_currentValue];
		prevImage.sprite = imageHolder.spriteArray[prevIndex];
		nextImage.sprite = imageHolder.spriteArray[nextIndex];

		// Native size is restored first; the scale set afterwards then collapses or shows each
		// image.
		nextImage.SetNativeSize();
		prevImage.SetNativeSize();
		currentImage.SetNativeSize();

		prevImage.transform.localScale = new Vector2(0f, 1f);
		prevImage.transform.localPosition = new Vector2(-halfDragWidth, 1f);
		nextImage.transform.localScale = new Vector2(0f, 1f);
		nextImage.transform.localPosition = new Vector2(halfDragWidth, 1f);
		currentImage.transform.localScale = new Vector2(1f, 1f);
		currentImage.transform.localPosition = new Vector2(0f, 0f);
	}

	private void OnEndSpriteDrag()
	{
		if (_isEnabled)
		{
			float ratio = distanceX / halfDragWidth;
			// Releases within 30% of the half width snap back, e.g. ratio 0.2 redraws while 0.5
			// steps up one digit. The sound plays in all three cases.
			if (ratio > 0.3f)
			{
				currentValue++;
			}
			else if (ratio < -0.3f)
			{
				currentValue--;
			}
			else
			{
				ResetDrag();
			}

			if (switchAudio != null)
			{
				AudioManager.PlaySound(switchAudio);
			}
		}
	}

	public int currentValue
	{
		set
		{
			_currentValue = value;

			// Any value above 9 becomes 0 and any below 0 becomes 9, so 10 gives 0 and -1 gives 9.
			// The callback runs on every set, including sets from code.
			if (_currentValue > 9)
			{
				_currentValue = 0;
			}
			else if (_currentValue < 0)
			{
				_currentValue = 9;
			}

			ResetDrag();

			if (valueChangedCallback != null)
			{
				valueChangedCallback();
			}
		}
		get
		{
			return _currentValue;
		}
	}

	public bool isEnabled
	{
		set
		{
			_isEnabled = value;
			if (!_isEnabled)
			{
				// Snaps any half-finished drag back so the locked wheel shows a clean digit.
				ResetDrag();
			}
		}
		get
		{
			return _isEnabled;
		}
	}
}
