/*
 * Loads a screen's background sprite asynchronously through a scene singleton. `LoadView` forwards
 * to the instance and does nothing when none exists. The coroutine loads a prefab from `Resources`
 * under the current level's folder and takes its sprite from an `Image`, else from the first entry
 * of a `SpriteHolder`, else from a `SpriteRenderer`. It then hands the sprite and the list of
 * views to reset to `viewToOpen.ViewLoaded`.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ViewLoader : ClipUI
{
	static ViewLoader instance;
	protected override void OnInit ()
	{
		base.OnInit ();
		instance = this;
	}

	List<InteractiveView> viewToReset;
	InteractiveView viewToOpen;
	void LoadSprite(InteractiveView viewToOpen, List<InteractiveView> viewToReset)
	{
		this.viewToReset = viewToReset;
		this.viewToOpen = viewToOpen;
		StartCoroutine(SpriteLoader());
	}


	void DelayedLoad()
	{
		// Reuses the targets stored by the last LoadSprite call.
		StartCoroutine(SpriteLoader());
	}

	IEnumerator SpriteLoader()
	{
		// Copying the fields into locals keeps this run bound to its own targets even if another
		// load overwrites the fields during the yield.
		InteractiveView viewToOpen = this.viewToOpen;
		List<InteractiveView> viewToReset = this.viewToReset;
        float initTime = Time.realtimeSinceStartup;
		// For example, level 3 with imageToLoad "Room" loads "Prefabs/Level_3/Screens/Room".
		ResourceRequest resReq  = Resources.LoadAsync<GameObject>("Prefabs/Level_" + ClientDataVo.userData.currentLevel + "/Screens/" + viewToOpen.imageToLoad);
		yield return resReq;
        Utils.DebugLog("LoadingTime (" + viewToOpen.imageToLoad + "): " + (Time.realtimeSinceStartup - initTime));
		GameObject resourceObj = (GameObject)resReq.asset;
		Sprite sprite = null;
		
		Image img = resourceObj.GetComponent<Image>();
		if (img!= null)
		{
			sprite = img.sprite;
		}
		else
		{
			SpriteHolder spriteHolder = resourceObj.GetComponent<SpriteHolder>();
			
			// The SpriteHolder array must hold at least one sprite; the first is used.
			if (spriteHolder != null)
				sprite = spriteHolder.spriteArray[0];
			else
			{
				SpriteRenderer spriteRenderer = resourceObj.GetComponent<SpriteRenderer>();
				// The prefab must carry one of the three components, otherwise this line throws.
				sprite = spriteRenderer.sprite;
			}
		}
		
        viewToOpen.ViewLoaded(sprite, viewToReset);
	}
	
	protected override void OnObjectDestroy ()
	{
		StopCoroutine("SpriteLoader");
		base.OnObjectDestroy ();
	}
	
	public static void LoadView(InteractiveView viewToOpen, List<InteractiveView> viewToReset)
	{
		if (instance != null)
		{
			instance.LoadSprite(viewToOpen, viewToReset);
        }
	}
}
