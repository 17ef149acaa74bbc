/*
 * Scrolls this background left at 0.4 units per second while enabled, snapping back to a fixed
 * local position once x drops below -0.8. GameoverBG stops it after the current frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sea_SkyFront_Rotation : MonoBehaviour
{
	private void OnEnable()
	{
		StartCoroutine(SkyMove());
	}

	public void GameoverBG()
	{
		ONS = 0;
	}

	private IEnumerator SkyMove()
	{
		ONS = 1;
		while (ONS == 1)
		{
			transform.Translate(new Vector3(-0.4f * Time.deltaTime, 0f, 0f));
			if (transform.localPosition.x < -0.8f)
			{
				transform.localPosition = new Vector3(1f, 2.825f, 5f);
			}
			yield return null;
		}
	}

	private void OnDisable()
	{
		StopAllCoroutines();
		ONS = 0;
	}

	private int ONS;
}
