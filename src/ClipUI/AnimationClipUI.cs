/*
 * Times a named clip against a fixed length. Play resets the clock, and each OnUpdate adds the
 * frame time. Once the clock reaches length, playback stops and animationCompleteCallback receives
 * the clip name. FreezeOnNormalizedPos parks the clock at a fraction of length with playback off.
 */
using System;
using UnityEngine;

public class AnimationClipUI : ClipUI
{
	public float length = 1f;

	public Action<string> animationCompleteCallback;

	private string clipName;
	private float time;
	private bool playing;

	public void Play(string animationName)
	{
		clipName = animationName;
		time = 0f;
		playing = true;
	}

	public void Stop()
	{
		playing = false;
	}

	public void FreezeOnNormalizedPos(string animationName, float normalizedPos)
	{
		clipName = animationName;
		time = length * normalizedPos;
		playing = false;
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
		if (!playing)
		{
			return;
		}
		time += Time.deltaTime;
		// The callback fires once per Play: with length 1 and 0.4 s frames, it fires on the third
		// update, at time 1.2.
		if (time >= length)
		{
			playing = false;
			if (animationCompleteCallback != null)
			{
				animationCompleteCallback(clipName);
			}
		}
	}

	public bool isPlaying
	{
		get
		{
			return playing;
		}
	}
}
