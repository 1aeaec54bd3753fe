/*
 * Counts play time toward TimerUI.fullDuration, saving the running total in userData.timerPass and
 * updating the timer display each frame. When the total reaches the full duration, whether during
 * play or already on load, the ring loops and telephoneRing becomes 1. The timer pauses and
 * resumes with the global pause flag, and the static Stop reaches the current instance.
 */
using UnityEngine;

public class PhoneTimer : ClipUI {

	private int lastTsVal = 0;
	private float initTimerVal = 0;
	
	private TimeStamp timerTimeStamp;
	
	public AudioClip phoneRingSound;
	
	private static PhoneTimer instance;
	
	
	protected override void OnInit ()
	{
		base.OnInit ();
		
		instance = this;
		if (ClientDataVo.userData.telephoneRing == 0)
		{
			// The timer resumes from the saved total, so time from earlier sessions counts toward
			// the duration.
			initTimerVal = ClientDataVo.userData.timerPass;
			if (initTimerVal < TimerUI.fullDuration)
			{
				lastTsVal = 0;
				timerTimeStamp = new TimeStamp();
				timerTimeStamp.Start();
			}
			else
			{
				TimerCompleted();
			}
		}
		else if (ClientDataVo.userData.telephoneRing == 1)
		{
			TimerCompleted();
		}
	}
	
	protected override void OnObjectDestroy ()
	{
		if (timerTimeStamp != null)
			timerTimeStamp.Pause();

		if (AudioManager.instance != null)
		{
			AudioManager.StopLoopedSound(phoneRingSound.name);
		}

		base.OnObjectDestroy ();
		
	}
	
	protected override void OnUpdate ()
	{
		base.OnUpdate ();
		if (timerTimeStamp != null)
		{
			// The total is saved once per whole second; for example, at duration 3.4 with
			// lastTsVal 2, it stores 3.4 plus the saved start.
			if (((int)(timerTimeStamp.duration)) - lastTsVal > 0)
			{
				ClientDataVo.userData.timerPass = timerTimeStamp.duration + initTimerVal;
				lastTsVal = (int)(timerTimeStamp.duration);
			}
			if (timerTimeStamp.isPaused)
			{
				if (!ClientDataVo.isPaused)
				{
					timerTimeStamp.Resume();
				}
			}
			else
			{
				if (ClientDataVo.isPaused && !timerTimeStamp.isPaused)
				{
					timerTimeStamp.Pause();
				}
			}
			if (timerTimeStamp.duration + initTimerVal >= TimerUI.fullDuration)
			{
				TimerCompleted();
				TimerUI.UpdateUITimer(TimerUI.fullDuration);
			}
			else
			{
				TimerUI.UpdateUITimer(timerTimeStamp.duration + initTimerVal);
			}
		}
	}
	
	private void TimerCompleted()
	{
		// Clearing the stamp makes OnUpdate skip all timer work from here on.
		timerTimeStamp = null;
		
		ClientDataVo.userData.timerPass = TimerUI.fullDuration;
		ClientDataVo.userData.telephoneRing = 1;
		AudioManager.PlaySound(phoneRingSound, false, 1, true, false);
	}
	
	private void StopTimer()
	{
		if (timerTimeStamp != null)
		{
			timerTimeStamp.Stop();
		}
	}

	#region public static methods ================================================================================

	public static void Stop()
	{
		if (instance != null)
		{
			instance.StopTimer();
		}
	}
	#endregion
}
