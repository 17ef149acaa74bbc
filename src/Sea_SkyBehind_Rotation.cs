using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sea_SkyBehind_Rotation : MonoBehaviour
{
	private void OnEnable()
	{
		base.StartCoroutine(this.SkyMove());
	}

	/// <summary>
	/// Setting ONS to zero ends the loop in SkyMove on its next frame.
	/// </summary>
	public void GameoverBG()
	{
		this.ONS = 0;
	}

	private IEnumerator SkyMove()
	{
		this.ONS = 1;
		while (this.ONS == 1)
		{
			// The layer drifts left 0.2 units per second, half the front layer's speed. Past -0.6
			// it snaps back to the start position.
			base.gameObject.transform.Translate(new Vector3(-0.2f * Time.deltaTime, 0f, 0f));
			if (base.gameObject.transform.localPosition.x < -0.6f)
			{
				base.gameObject.transform.localPosition = new Vector3(0f, 3.62f, 7f);
			}
			yield return null;
		}
		yield break;
	}

	private void OnDisable()
	{
		base.StopAllCoroutines();
		this.ONS = 0;
	}

	private int ONS;
}
