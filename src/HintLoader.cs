/*
 * Downloads a hint video from the hint's URL, writes the bytes to the hint's local file and
 * reports success or failure through a one-shot callback. The `wwwLoader` field is the shared
 * state for the whole class: while it is non-null a download is running, so new loads are refused
 * and `PlayVideo` does nothing. `CancelLoad` disposes the request mid-flight, and the coroutine
 * then takes the silent cancel branch. `videoInitPlay` tracks the pause and resume that follow
 * starting a full-screen movie, and the banner is hidden and shown around it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class HintLoader : ClipUI
{
	private WWW wwwLoader;
	System.Action<bool> loadedCallback;
	HintDataVo hint;

	protected override void OnInit ()
	{
		base.OnInit ();
	}

	public void LoadHint(HintDataVo hint, System.Action<bool> loadedCallback)
	{
		// Only one download at a time: a second request is dropped with a log line, and its
		// callback is never called.
		if (wwwLoader != null)
		{
			Utils.DebugLog("> HintLoader Hint load is in progress!!!");
			return;
		}
		
		this.loadedCallback = loadedCallback;
		this.hint = hint;

		StartCoroutine(FileLoader());
	}

	IEnumerator FileLoader()
	{
		videoLoaded = false;
		Utils.DebugLog("> HintLoader FileLoader: " + hint.hintUrl);
		wwwLoader = new WWW(hint.hintUrl);
		
		// While this yield waits, CancelLoad can dispose the request and set the field to null;
		// the null check below tells that apart from a network error.
		yield return wwwLoader;
		
		if (wwwLoader == null || !string.IsNullOrEmpty(wwwLoader.error))
		{
			if (wwwLoader != null)
			{
				Utils.DebugLog("> HintLoader Load stopped! error: " + wwwLoader.error);
				ClearLoader();
				VideoLoadCompleted(false);
			}
			else
			{
				// No callback is invoked on cancel, so the caller must close its own loading UI.
				Utils.DebugLog("> HintLoader Load canceled!");
			}
		}
		else
		{
			videoLoaded = true;
			// The file is written before the callback, so a callback that plays the video finds
			// the file already on disk.
			File.WriteAllBytes(hint.fileName, wwwLoader.bytes);
			VideoLoadCompleted(true);
		}
	}
	
	bool videoInitPlay;
	bool videoLoaded;
	public void PlayVideo(HintDataVo hint)
	{
		Utils.DebugLog("> HintLoader PlayVideo");
		// Playback is skipped while a download is still in progress.
		if (wwwLoader == null)
		{
			videoInitPlay = true;
		    Handheld.PlayFullScreenMovie(hint.fileName);
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (videoInitPlay)
		{
			if (pauseStatus)
			{
				MobileHandler.HideBannder();
			}
			else
			{
				MobileHandler.ShowBanner();
				videoInitPlay = false;
			}
		}
	}

	void VideoLoadCompleted(bool success)
	{
		// The callback is detached and the loader cleared before invoking it, so a callback that
		// starts another LoadHint passes the in-progress guard and keeps its own callback.
		var callback = loadedCallback;
		loadedCallback = null;
		ClearLoader();

		Utils.DebugLog("> HintLoader VideoLoadCompleted success: " + success);
		if (callback != null)
			callback(success);
	}

	void ClearLoader()
	{
		if (wwwLoader != null)
		{
			wwwLoader.Dispose();
			wwwLoader = null;
		}	
	}
	
	public void CancelLoad()
	{
		// Once a download has succeeded, cancelling is ignored; videoLoaded is reset only when a
		// new download starts.
		if (videoLoaded)
			return;
		
		if (wwwLoader != null)
		{
			ClearLoader();
		}
	}
}
