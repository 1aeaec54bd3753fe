/*
 * Exposes parameterless methods that each play one assigned clip through AudioManager with false.
 * DoorHandle also animates the handle's rotation with a DOTween sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level3AnimationEffects : MonoBehaviour 
{
	public Image doorHandle;
	
	public AudioClip ambientSound;
	public AudioClip lightOnSound;
	public AudioClip lampNoiseSound;
	public AudioClip lightOffSound;
	public AudioClip doorCreakeSound;
	
	public AudioClip doorHandleSound;
	private Sequence rotationSeq;
	
	public void AmbientSound()
	{
		AudioManager.PlaySound(ambientSound, false);
	}
	public void LightOn()
	{
		AudioManager.PlaySound(lightOnSound, false);
	}
	public void LampNoise()
	{
		AudioManager.PlaySound(lampNoiseSound, false);
	}
	public void LightOff()
	{
		AudioManager.PlaySound(lightOffSound, false);
	}
	public void DoorKnock()
	{
		AudioManager.PlaySound(doorCreakeSound, false);
	}
	public void DoorHandle()
	{
		// Steps play back to back. The handle rocks to -7 degrees and back twice at 0.3 s per
		// step, then turns to -25 degrees over 2 s, 3.2 s in all. The sound below starts together
		// with the first step.
		rotationSeq = DOTween.Sequence();
		rotationSeq.Append(doorHandle.transform.DOLocalRotate(new Vector3(0, 0, -7), 0.3f, RotateMode.Fast));
		rotationSeq.Append(doorHandle.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f, RotateMode.Fast));
		rotationSeq.Append(doorHandle.transform.DOLocalRotate(new Vector3(0, 0, -7), 0.3f, RotateMode.Fast));
		rotationSeq.Append(doorHandle.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f, RotateMode.Fast));
		rotationSeq.Append(doorHandle.transform.DOLocalRotate(new Vector3(0, 0, -25), 2, RotateMode.Fast));
		
		AudioManager.PlaySound(doorHandleSound, false);
	}
}
