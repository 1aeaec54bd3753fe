/*
 * Shows only the child whose name index equals index; children with a negative index keep their
 * state.
 */
using UnityEngine;

public class IndexImageListUI : ClipUI
{
	public void Show(int index)
	{
		foreach (Transform child in transform)
		{
			int childIndex = NameIndex(child.name);
			if (childIndex >= 0)
			{
				child.gameObject.SetActive(childIndex == index);
			}
		}
	}
}
