using System;
using UnityEngine;

public class Audio_Voice : MonoBehaviour
{
	/// <summary>
	/// Uses the scene object if one exists; otherwise creates an empty one, which has no clip
	/// children.
	/// </summary>
	public static Audio_Voice Instance
	{
		get
		{
			if (Audio_Voice.instance == null)
			{
				Audio_Voice.instance = UnityEngine.Object.FindObjectOfType<Audio_Voice>();
				if (Audio_Voice.instance == null)
				{
					Audio_Voice.instance = new GameObject("Audio_Voice").AddComponent<Audio_Voice>();
				}
			}
			return Audio_Voice.instance;
		}
	}

	/// <summary>
	/// The clip is a child object named SoundName with an AudioSource; a missing name throws.
	/// </summary>
	public void PlaySound(string SoundName)
	{
		base.gameObject.transform.Find(SoundName).GetComponent<AudioSource>().Play();
	}

	private static Audio_Voice instance;
}
