/*
 * Hold sprite or audio clip arrays; the clear methods swap in a new empty array rather than null.
 */
using UnityEngine;

public class SpriteHolder : MonoBehaviour
{
	public Sprite[] spriteArray = new Sprite[0];

	public void ClearList()
	{
		spriteArray = new Sprite[0];
	}
}

public class AudioHolder : MonoBehaviour
{
	public AudioClip[] clips = new AudioClip[0];

	public void ClearArray()
	{
		clips = new AudioClip[0];
	}
}
