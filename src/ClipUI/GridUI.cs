/*
 * Keeps an ordered list of items and reparents each added one under this transform without keeping
 * its world position. RmoveAt destroys only when asked, and Clear destroys every item from the
 * front.
 */
using System.Collections.Generic;

public class GridUI : ClipUI
{
	private List<ClipUI> items = new List<ClipUI>();

	public void AddItem(ClipUI item)
	{
		item.transform.SetParent(transform, false);
		items.Add(item);
	}

	public ClipUI GetItem(int index)
	{
		return items[index];
	}

	public void RmoveAt(int index, bool destroy)
	{
		ClipUI item = items[index];
		items.RemoveAt(index);
		if (destroy)
		{
			item.Destroy();
		}
	}

	public void Clear()
	{
		while (items.Count > 0)
		{
			RmoveAt(0, true);
		}
	}

	public int Count
	{
		get
		{
			return items.Count;
		}
	}
}
