/*
 * Resolves one Audio_Voice by scene search, or creates one on a new GameObject, then plays the
 * AudioSource on the direct child named SoundName.
 */
using UnityEngine;

public class Audio_Voice : MonoBehaviour
{
	public static Audio_Voice Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<Audio_Voice>();
				if (instance == null)
				{
					instance = new GameObject("Audio_Voice").AddComponent<Audio_Voice>();
				}
			}
			return instance;
		}
	}

	public void PlaySound(string SoundName)
	{
		transform.Find(SoundName).GetComponent<AudioSource>().Play();
	}

	private static Audio_Voice instance;
}
