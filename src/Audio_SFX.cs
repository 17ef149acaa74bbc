using System;
using UnityEngine;

public class Audio_SFX : MonoBehaviour
{
	/// <summary>
	/// Uses the scene object if one exists; otherwise creates an empty one, which has no clip
	/// children.
	/// </summary>
	public static Audio_SFX Instance
	{
		get
		{
			if (Audio_SFX.instance == null)
			{
				Audio_SFX.instance = UnityEngine.Object.FindObjectOfType<Audio_SFX>();
				if (Audio_SFX.instance == null)
				{
					Audio_SFX.instance = new GameObject("Audio_SFX").AddComponent<Audio_SFX>();
				}
			}
			return Audio_SFX.instance;
		}
	}

	/// <summary>
	/// The clip is a child object named SoundName with an AudioSource; a missing name throws.
	/// </summary>
	public void PlaySound(string SoundName)
	{
		base.gameObject.transform.Find(SoundName).GetComponent<AudioSource>().Play();
	}

	private static Audio_SFX instance;
}
