/*
 * Exposes parameterless methods, each playing one assigned clip through AudioManager with false as
 * the second argument: background, beep, hatch open and close, ghost and explosion sounds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level4AnimationEffects : MonoBehaviour 
{
	public AudioClip bgSoundSound;
	public AudioClip bunkerBeepSound;
	public AudioClip lukeOpenSound;
	public AudioClip ghostSound;
	public AudioClip lukeCloseSound;
	public AudioClip boomSound;
	public void BgSoundPlay()
	{
		AudioManager.PlaySound(bgSoundSound, false);
	}
	public void BeepPlay()
	{
		AudioManager.PlaySound(bunkerBeepSound, false);
	}
	public void LukeOpenPlay()
	{
		AudioManager.PlaySound(lukeOpenSound, false);
	}
	public void GhostSoundPlay()
	{
		AudioManager.PlaySound(ghostSound, false);
	}
	public void LukeClosePlay()
	{
		AudioManager.PlaySound(lukeCloseSound, false);
	}
	public void BoomPlay()
	{
		AudioManager.PlaySound(boomSound, false);
	}
}
