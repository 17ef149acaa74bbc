using UnityEngine;
using System.Collections;

/// <summary>
/// Jitters this object around a fixed rest position and returns it there once the duration has
/// passed.
/// </summary>
public class ShakeObject : MonoBehaviour 
{
	private Vector3 originPos;
	private float timer = 0;
	public float X_amount = 1;
	public float Y_amount = 1;
	public float duration = 1;
	void Start () 
	{
		// The rest position is fixed here, not read from the transform, so any placement set in
		// the scene is overwritten when a shake ends.
		originPos = new Vector3(0f, -0.5f, 0f);
	}

    public void ShakeThis()
	{
		StopAllCoroutines();
		timer = 0;
		StartCoroutine(Shake(X_amount, Y_amount, duration));
	}


	public IEnumerator Shake (float X_amount, float Y_amount, float _duration)
	{
		// Each step adds frame time plus the 0.05 second wait, so the elapsed time is counted
		// roughly, not exactly.
		timer += Time.deltaTime + 0.05f;
		if (timer < _duration) 
		{
			float x = Random.Range(-X_amount, X_amount);
			float y = Random.Range(-Y_amount, Y_amount);
			transform.localPosition = new Vector2 (x, y) + (Vector2)originPos;
			yield return new WaitForSeconds (0.05f);
			// Each step starts a new coroutine instead of looping. It passes the field duration,
			// not _duration. A second ShakeThis during a shake stops this chain and starts the
			// shake over.
			StartCoroutine(Shake(X_amount, Y_amount, duration));
		} 
		else
		{
			transform.localPosition = originPos;
			// The timer is reset here and in ShakeThis, so the next shake starts from zero.
			timer = 0;
		}
	}
}
