/*
 * Gives a tutorial tip its target's world position on this object's z plane, or the zero vector
 * without a target, plus the step as an integer.
 */
using UnityEngine;

public class TutorialTipPosition : MonoBehaviour 
{
	public Transform targetItem;
	public TutorialTipStep step;
	
	public Vector3 globalPos
	{
		get
		{
			if (targetItem == null)
			{
				return Vector3.zero;
			}
			else 
			{
				Vector3 pos = targetItem.transform.position;
				pos.z = transform.position.z;
				return pos;
			}
		}
	}
	
	public int stepIndex
	{
		get
		{
			return (int)step;
		}	
	}
}
