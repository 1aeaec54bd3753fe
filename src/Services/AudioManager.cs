/*
 * Tracks audio by name only: the current music, the music and effect mute flags, and the looped
 * effects, logging each audible change through Utils.DebugLog. The instance is set in Awake, and
 * calls that need it do nothing while it is null. Init loads the mute flags from PlayerPrefs;
 * effects are looked up in the static clip table that LoadLevelSounds fills for each level.
 */
using System.Collections.Generic;
using UnityEngine;

// Keeps what would be audible (there is no audio device): the music and the looped sounds; logs each change.
public class AudioManager : MonoBehaviour
{
	public static AudioManager instance = null;

	private static Dictionary<string, AudioClip> levelSounds = new Dictionary<string, AudioClip>();

	private readonly List<string> loopedSounds = new List<string>();

	public string music { get; private set; }

	private bool _musicMute = false;

	private bool _sfxMute = false;

	void Awake() {
		instance = this;
	}

	public void Init() {
		bool mute = false;
		PrefsData.ReadBool(ref mute, "musicMute");
		PrefsData.ReadBool(ref _sfxMute, "sfxMute");
		// Reapplies the current music name with the stored mute flag, logging only if that changes
		// what would be heard.
		SetMusic(music, mute);
	}

	private void SetMusic(string name, bool mute) {
		// before and now are the names heard before and after this call, with null standing for
		// muted. Unmuting "theme" therefore logs it, while renaming the music during mute logs
		// nothing.
		string before = _musicMute ? null : music;
		music = name;
		_musicMute = mute;
		string now = mute ? null : name;
		if (before != now)
			Utils.DebugLog("> AudioManager music: " + (now ?? "off"));
	}

	public bool musicMute {
		get {
			return _musicMute;
		}
		set {
			SetMusic(music, value);
			PrefsData.Write(value, "musicMute");
			PrefsData.Save();
		}
	}

	public bool sfxMute {
		get {
			return _sfxMute;
		}
		set {
			_sfxMute = value;
			PrefsData.Write(value, "sfxMute");
			PrefsData.Save();
		}
	}

	public static void PlaySound(AudioClip clip, bool isMusic = false, float volume = 1, bool loop = false, bool single = true) {
		// Effects are dropped entirely while sfxMute is set, so a looped sound started during mute
		// is never recorded.
		if (instance == null || clip == null || instance._sfxMute)
			return;
		Utils.DebugLog("> AudioManager sound: " + clip.name + (loop ? " (looped)" : ""));
		// Looped sounds are tracked by clip name, without duplicates.
		if (loop && !instance.loopedSounds.Contains(clip.name))
			instance.loopedSounds.Add(clip.name);
	}

	public static void PlaySound(string clipName, bool isMusic = false, float volume = 1, bool loop = false, bool single = true) {
		AudioClip clip;
		// Music only changes the stored name and never touches the clip table; a non-music name
		// that is absent from the table is ignored.
		if (isMusic && instance != null)
			instance.SetMusic(clipName, instance._musicMute);
		else if (levelSounds.TryGetValue(clipName, out clip))
			PlaySound(clip, false, volume, loop, single);
	}

	public static void StopLoopedSound(string clipName) {
		if (instance != null && instance.loopedSounds.Remove(clipName))
			Utils.DebugLog("> AudioManager stopped: " + clipName);
	}

	public static void StopMusic() {
		if (instance != null)
			instance.SetMusic(null, instance._musicMute);
	}

	public static void LoadLevelSounds(AudioHolder holder) {
		// The static table is replaced for each level; clips are keyed by name, so a later clip
		// with the same name wins, and null entries are skipped.
		levelSounds.Clear();
		foreach (AudioClip clip in holder.clips) {
			if (clip != null)
				levelSounds[clip.name] = clip;
		}
	}
}
