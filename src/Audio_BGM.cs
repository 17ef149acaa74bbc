/*
 * Resolves one Audio_BGM by scene search, or creates one on a new GameObject, then plays the
 * AudioSource on the direct child named SoundName.
 */
using UnityEngine;

public class Audio_BGM : MonoBehaviour
{
	public static Audio_BGM Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<Audio_BGM>();
				if (instance == null)
				{
					instance = new GameObject("Audio_BGM").AddComponent<Audio_BGM>();
				}
			}
			return instance;
		}
	}

	public void PlaySound(string SoundName)
	{
		transform.Find(SoundName).GetComponent<AudioSource>().Play();
	}

	private static Audio_BGM instance;
}
