/*
 * Exposes parameterless methods, each playing one assigned clip through AudioManager with false as
 * the second argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2AnimationEffects : MonoBehaviour 
{
	public AudioClip elevatorCloseAudio;
	public AudioClip lightOffAudio;
	
	public void OnElevatorCloseSound()
	{
		AudioManager.PlaySound(elevatorCloseAudio, false);
	}
	public void OnLightSound()
	{
		AudioManager.PlaySound(lightOffAudio, false);
	}
}
