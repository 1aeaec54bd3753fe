/*
 * Hint categories numbered from one, so zero names no member.
 */
using UnityEngine;


public enum HintType
{
	TASK_COMPLETE = 1, 
	ITEM_PICKUP = 2, 
	ITEM_USE = 3
}
