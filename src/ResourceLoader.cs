//$relocale utf8

using UnityEngine;
using System;
using System.Collections;

public class ResourceLoader : ClipUI 
{
	/// <summary>
	/// These fields describe the latest request. The coroutine reads the callback and the
	/// instantiate flag only after its load finishes.
	/// </summary>
	private Action<GameObject> completeCallback;

	private GameObject loadedObject;

	private string resourcePath;

	private bool instantiate;

	public void LoadResource(string resourcePath, Action<GameObject> completeCallback, bool instantiate = true)
	{
		this.resourcePath = resourcePath;
		this.completeCallback = completeCallback;
		this.instantiate = instantiate;

		StartCoroutine("LoadResourceAsync");
	}

	private IEnumerator LoadResourceAsync() 
	{
		float initTime = Time.realtimeSinceStartup;

		ResourceRequest reqView = Resources.LoadAsync<GameObject>(resourcePath);
		
		yield return reqView;
		
		Utils.DebugLog("LoadingTime (" + resourcePath + "): " + (Time.realtimeSinceStartup - initTime));
        
		// Without instantiation, the callback receives the loaded prefab asset itself rather than
		// a copy.
		if (instantiate)
		{
			loadedObject = GameObject.Instantiate((GameObject)reqView.asset);
		}
		else
		{
			loadedObject = (GameObject)reqView.asset;
		}

		Resources.UnloadUnusedAssets(); 
		GC.Collect();

		LoadCompleted();
	}

	/// <summary>
	/// Clears the held object before calling back, so the loader keeps no reference to it
	/// afterwards.
	/// </summary>
	private void LoadCompleted() 
	{
		if (completeCallback != null) 
		{
			GameObject obj = loadedObject;
			loadedObject = null;
			completeCallback(obj);
		}
	}
}
