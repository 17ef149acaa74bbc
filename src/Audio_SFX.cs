/*
 * Resolves one Audio_SFX by scene search, or creates one on a new GameObject, then plays the
 * AudioSource on the direct child named SoundName.
 */
using UnityEngine;

public class Audio_SFX : MonoBehaviour
{
	public static Audio_SFX Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<Audio_SFX>();
				if (instance == null)
				{
					instance = new GameObject("Audio_SFX").AddComponent<Audio_SFX>();
				}
			}
			return instance;
		}
	}

	public void PlaySound(string SoundName)
	{
		transform.Find(SoundName).GetComponent<AudioSource>().Play();
	}

	private static Audio_SFX instance;
}
