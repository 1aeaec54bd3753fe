/*
 * Clears the sprite of each Image under root, inactive ones included, dropping those references.
 */
using UnityEngine;
using UnityEngine.UI;

public static class TextureCleaner
{
	public static void UnloadAllTextures(GameObject root) {
		foreach (Image image in root.GetComponentsInChildren<Image>(true))
			image.sprite = null;
	}
}
