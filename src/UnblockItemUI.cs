/*
 * A sliding block in a grid puzzle that moves only along its long axis while dragged. Each drag
 * event computes a target from the cursor offset scaled by the canvas, then walks toward it in
 * half-cell steps. It stops at the first overlap with another entry of the shared boundable list
 * and presses the block against that obstacle. On release the block snaps to the 80-unit grid, and
 * the main block fires completeCallback when it overlaps the object named "Complete_Trigger".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class UnblockItemUI : ImageUI
{
	private DragListener dragListener;

	private Vector2 iniCursorPos;

	private Vector3 iniPos;

	/// <summary>
	/// A block taller than it is wide is vertical; a square block counts as horizontal.
	/// </summary>
	private bool isVertical;

	private List<ImageUI> boundableList;

	/// <summary>
	/// overMin and overMax hold the cursor coordinate at the last collision. While one is non-zero,
	/// dragging resumes only once the cursor moves back past it, away from the obstacle.
	/// </summary>
	private float overMin = 0f;

	private float overMax = 0f;

	private bool _isMainBlock;

	public Action completeCallback;

	private Vector3 initGamePos;

	private bool _isDragging;

	private bool _isEnabled = true;

	private float fieldCellSize = 80f;

	protected override void OnInit()
	{
		base.OnInit();
		dragListener = ClipUI.AddComponent<DragListener>(transform);
		dragListener.BeginDragCallback = OnBeginSpriteDrag;
		dragListener.DragCallback = OnSpriteDrag;
		dragListener.EndDragCallback = OnEndSpriteDrag;
		isVertical = width < height;
		_isMainBlock = base.name == "element_main";
		_isDragging = false;
	}

	private void OnBeginSpriteDrag()
	{
		for (int i = 0; i < boundableList.Count; i++)
		{
			// A drag is refused while any other block in the shared list is being dragged, so a
			// second block cannot start moving during another's drag.
			if (boundableList[i] is UnblockItemUI && (boundableList[i] as UnblockItemUI).isDragging)
			{
				return;
			}
		}
		_isDragging = true;
		iniCursorPos = dragListener.cursorPos;
		iniPos = base.transform.localPosition;
	}

	private void OnSpriteDrag()
	{
		if (_isEnabled && _isDragging)
		{
			if (overMin != 0f)
			{
				if (isVertical)
				{
					if (dragListener.cursorPos.y > overMin)
					{
						DragSprite();
					}
				}
				else if (dragListener.cursorPos.x > overMin)
				{
					DragSprite();
				}
			}
			else if (overMax != 0f)
			{
				if (isVertical)
				{
					if (dragListener.cursorPos.y < overMax)
					{
						DragSprite();
					}
				}
				else if (dragListener.cursorPos.x < overMax)
				{
					DragSprite();
				}
			}
			else
			{
				DragSprite();
			}
		}
	}

	private void DragSprite()
	{
		overMin = 0f;
		overMax = 0f;
		Vector3 targetPos = iniPos;
		if (isVertical)
		{
			// Dividing by the canvas scale turns screen-space cursor movement into local units.
			targetPos.y = iniPos.y + (dragListener.cursorPos.y - iniCursorPos.y) / Main.canvasScale;
		}
		else
		{
			targetPos.x = iniPos.x + (dragListener.cursorPos.x - iniCursorPos.x) / Main.canvasScale;
		}
		MoveByDragSteps(targetPos);
	}

	private void MoveByDragSteps(Vector3 finalPos)
	{
		float dragDelta = 0f;
		if (isVertical)
		{
			dragDelta = finalPos.y - base.transform.localPosition.y;
		}
		else
		{
			dragDelta = finalPos.x - base.transform.localPosition.x;
		}
		Vector3 localPosition = base.transform.localPosition;
		// Moving in half-cell steps and testing overlap after each one keeps a fast drag from
		// jumping over a block that lies between the start and the target.
		float stepSize = fieldCellSize / 2f;
		bool reachedFinalPos = false;
		while (!reachedFinalPos)
		{
			if (isVertical)
			{
				if (dragDelta > 0f)
				{
					localPosition.y += stepSize;
					if (localPosition.y > finalPos.y)
					{
						localPosition.y = finalPos.y;
						reachedFinalPos = true;
					}
				}
				else
				{
					localPosition.y -= stepSize;
					if (localPosition.y < finalPos.y)
					{
						localPosition.y = finalPos.y;
						reachedFinalPos = true;
					}
				}
			}
			else if (dragDelta > 0f)
			{
				localPosition.x += stepSize;
				if (localPosition.x > finalPos.x)
				{
					localPosition.x = finalPos.x;
					reachedFinalPos = true;
				}
			}
			else
			{
				localPosition.x -= stepSize;
				if (localPosition.x < finalPos.x)
				{
					localPosition.x = finalPos.x;
					reachedFinalPos = true;
				}
			}
			base.transform.localPosition = localPosition;
			if (FixPosition())
			{
				break;
			}
		}
	}

	private bool FixPosition()
	{
		if (boundableList == null)
		{
			return false;
		}
		Bounds bounds = new Bounds(base.transform.localPosition, new Vector3(width, height));
		Bounds otherBounds = default(Bounds);
		for (int i = 0; i < boundableList.Count; i++)
		{
			otherBounds = new Bounds(boundableList[i].transform.localPosition, new Vector3(boundableList[i].width, boundableList[i].height));
			if (boundableList[i].name != base.name && bounds.Intersects(otherBounds))
			{
				// The trigger does not block movement, and only the main block reacts to it.
				if (boundableList[i].name == "Complete_Trigger")
				{
					if (_isMainBlock && completeCallback != null)
					{
						completeCallback();
					}
				}
				else
				{
					CollidedWithObject(bounds, boundableList[i], otherBounds);
					return true;
				}
			}
		}
		return false;
	}

	private void CollidedWithObject(Bounds currentBounds, ImageUI collidable, Bounds otherBounds)
	{
		if (collidable != null)
		{
			Vector3 localPosition = base.transform.localPosition;
			if (isVertical)
			{
				// The side is chosen from the whole drag, comparing the start position with the
				// current one. A block that moved down from its start is set just above the
				// obstacle's top edge plus 1 unit: an 80-high obstacle centered at 0 and a
				// 160-high block give 0 + 40 + 80 + 1 = 121.
				if (iniPos.y >= base.transform.localPosition.y)
				{
					localPosition.y = otherBounds.center.y + otherBounds.size.y / 2f + currentBounds.size.y / 2f + 1f;
					overMin = dragListener.cursorPos.y;
				}
				else
				{
					localPosition.y = otherBounds.center.y - otherBounds.size.y / 2f - currentBounds.size.y / 2f - 1f;
					overMax = dragListener.cursorPos.y;
				}
			}
			else if (iniPos.x >= base.transform.localPosition.x)
			{
				localPosition.x = otherBounds.center.x + otherBounds.size.x / 2f + currentBounds.size.x / 2f + 1f;
				overMin = dragListener.cursorPos.x;
			}
			else
			{
				localPosition.x = otherBounds.center.x - otherBounds.size.x / 2f - currentBounds.size.x / 2f - 1f;
				overMax = dragListener.cursorPos.x;
			}
			base.transform.localPosition = localPosition;
		}
	}

	private void OnEndSpriteDrag()
	{
		overMax = 0f;
		overMin = 0f;
		if (_isEnabled)
		{
			moveToFixedPosition();
			if (_isMainBlock)
			{
				// The main block repeats the overlap check at its snapped spot, so reaching the
				// trigger through the snap still completes the puzzle.
				FixPosition();
			}
		}
		_isDragging = false;
	}

	private void moveToFixedPosition(bool fixInit = false)
	{
		Vector3 localPosition = base.transform.localPosition;
		if (fixInit)
		{
			localPosition.x = FixCoordinate(localPosition.x, width);
			localPosition.y = FixCoordinate(localPosition.y, height);
		}
		else if (isVertical)
		{
			localPosition.y = FixCoordinate(localPosition.y, height);
		}
		else
		{
			localPosition.x = FixCoordinate(localPosition.x, width);
		}
		base.transform.localPosition = localPosition;
	}

	private float FixCoordinate(float coordValue, float sizeValue)
	{
		int cellIndex = 0;
		int stepCount = IncludedSteps(fieldCellSize, sizeValue) + 1;
		// The grid is offset by half the block's cell count. For an 80-wide block stepCount is 2,
		// so x = 130 gives (130 - 80) / 80 + 0.5 = 1.125, which is cell 1, and the method returns
		// 160. The int cast truncates toward zero.
		cellIndex = (int)((coordValue - stepCount / 2f * fieldCellSize) / fieldCellSize + 0.5f);
		return cellIndex * fieldCellSize + stepCount * fieldCellSize / 2f;
	}

	private int IncludedSteps(float step, float size)
	{
		return (int)(size / step);
	}

	public bool isEnabled
	{
		get
		{
			return _isEnabled;
		}
		set
		{
			_isEnabled = value;
			if (!_isEnabled)
			{
				moveToFixedPosition();
			}
		}
	}

	public bool isMainBlock
	{
		get
		{
			return _isMainBlock;
		}
	}

	public void BoundsData(List<ImageUI> boundableList)
	{
		this.boundableList = boundableList;
		// Snaps both axes once and records the start spot that Reset returns to.
		moveToFixedPosition(true);
		initGamePos = base.transform.localPosition;
	}

	public void Reset()
	{
		_isDragging = false;
		base.transform.localPosition = initGamePos;
	}

	public bool isDragging
	{
		get
		{
			return _isDragging;
		}
	}
}
