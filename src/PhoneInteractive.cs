/*
 * When enabled while the phone rings (state 1), it sets state 2, stops the looped ring and plays
 * the pick-up sound.
 */
using UnityEngine;

public class PhoneInteractive : MonoBehaviour {

	public AudioClip phonePickSound;
	public AudioClip phoneRingSound;

	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnEnable()
	{
		if (ClientDataVo.userData.telephoneRing == 1 && AudioManager.instance != null)
		{
			ClientDataVo.userData.telephoneRing = 2;
			AudioManager.StopLoopedSound(phoneRingSound.name);
			AudioManager.PlaySound(phonePickSound, false, 1, false, false);
		}
	}
	
	
}
