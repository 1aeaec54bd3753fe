/*
 * Places child transforms round a circle by a permutation: ids[i] is the child put in slot i.
 * switchItem swaps two slots, and isCompleted holds once every slot has its own child.
 * setIdsSequence must run first, because the other methods read ids.
 */
using UnityEngine;

public class CircleLayout : MonoBehaviour
{
	private Transform[] _items;
	private int[] ids;

	public Transform[] items
	{
		get
		{
			if (_items == null)
			{
				// Children are cached on first use, so any added later are never laid out.
				_items = new Transform[transform.childCount];
				for (int i = 0; i < _items.Length; i++)
				{
					_items[i] = transform.GetChild(i);
				}
			}
			return _items;
		}
	}

	public void setIdsSequence(int[] ids)
	{
		this.ids = (int[])ids.Clone();
		UpdateLayout();
	}

	public void setMissedPart(int index)
	{
		items[index].gameObject.SetActive(false);
	}

	public void updateParts(int index)
	{
		items[index].gameObject.SetActive(true);
		UpdateLayout();
	}

	public void switchItem(int index1, int index2)
	{
		int id = ids[index1];
		ids[index1] = ids[index2];
		ids[index2] = id;
		UpdateLayout();
	}

	public bool isCompleted()
	{
		for (int i = 0; i < ids.Length; i++)
		{
			if (ids[i] != i)
			{
				return false;
			}
		}
		return true;
	}

	private void UpdateLayout()
	{
		for (int i = 0; i < ids.Length; i++)
		{
			// With ids {2,0,1,3}, child 2 gets 0°, child 0 -90°, child 1 -180° and child 3 -270°.
			items[ids[i]].localRotation = Quaternion.Euler(0f, 0f, -360f * i / ids.Length);
		}
	}
}
