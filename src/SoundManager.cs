using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public enum SoundEfect { HIDE, RUNNING };

	// One source for each effect, in the order of SoundEfect.
	public AudioSource[] effects;

	public void PlaySound(SoundEfect effect)
	{
		effects [(int)effect].Play ();
	}

	public void StopSound(SoundEfect effect)
	{
		effects [(int)effect].Stop ();
	}
}
