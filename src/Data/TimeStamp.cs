/*
 * Measures elapsed real time minus paused intervals; while paused, duration stays frozen at the
 * pause moment. Stop pauses for good, and Resume is ignored until the next Start. Starting at 10,
 * pausing at 15, resuming at 18 and reading at 20 gives 7.
 */
using UnityEngine;

public class TimeStamp
{
	private float startTime = 0;
	private float pauseTime = 0;
	private float pausedDuration = 0;
	private bool _isPaused = false;
	private bool stopped = false;

	public void Start() {
		startTime = Time.realtimeSinceStartup;
		pausedDuration = 0;
		_isPaused = false;
		stopped = false;
	}

	public void Pause() {
		if (!_isPaused) {
			pauseTime = Time.realtimeSinceStartup;
			_isPaused = true;
		}
	}

	public void Resume() {
		if (_isPaused && !stopped) {
			pausedDuration += Time.realtimeSinceStartup - pauseTime;
			_isPaused = false;
		}
	}

	public void Stop() {
		Pause();
		stopped = true;
	}

	public bool isPaused {
		get {
			return _isPaused;
		}
	}

	public float duration {
		get {
			return (_isPaused ? pauseTime : Time.realtimeSinceStartup) - startTime - pausedDuration;
		}
	}
}
