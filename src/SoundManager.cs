/*
 * Plays the Resources clip of that name once through the given source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static void PlayOnce(AudioSource source, string clipName)
	{
		source.PlayOneShot(Resources.Load<AudioClip>(clipName));
	}
}
