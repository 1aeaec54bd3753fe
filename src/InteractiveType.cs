/*
 * Holds inspector-set flags, child order, open and close sounds and an image name for one
 * interactive object.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractiveType : MonoBehaviour 
{
	public bool hideImage = false;
	public bool isView = false;
	public bool isMain = false;
	public bool setParentLastSibling = false;
	public bool inGlobalIerarchy = true;
	public Transform[] childMainOrder;
	public AudioClip openAudioClip;
	public AudioClip closeAudioClip;
	public float openSoundVolume = 1;
	public float closeSoundVolume = 1;
	public string viewImage = string.Empty;
	
	//дополнительно нужные сранные хаки
	public List<Transform> resetObjects;
	public List<Transform> hidebleObjects;
	
	public bool hasToLoadImage
	{
		get
		{
			// Both null and empty count as having no image to load.
			return viewImage != null && viewImage != string.Empty;
		}
	}
}
