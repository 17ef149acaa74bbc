using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    Vector3 v3;
    float timer;

    public float X_amount = 1;
    public float Y_amount = 1;
    public float duration = 1;

    /// <summary>
    /// Records the resting position first. Calling again mid-shake keeps that rest point and
    /// starts the shake over.
    /// </summary>
    public void ShakeThis()
    {
        if (timer == 0) v3 = transform.position;
        StopAllCoroutines();
        timer = 0;
        StartCoroutine(Shake(X_amount, Y_amount, duration));
    }

    public IEnumerator Shake(float X_amount, float Y_amount, float _duration)
    {
        // Each step adds deltaTime plus the 0.05 s wait. With duration 1 at the game's 40 frames a
        // second (0.075 s a step) that gives 13 jitter steps.
        timer += Time.deltaTime + 0.05f;
        if (timer < _duration)
        {
            float x = Random.Range(-X_amount, X_amount);
            float y = Random.Range(-Y_amount, Y_amount);
            // The cast drops z to 0 before adding v3, so only x and y jitter.
            transform.position = (Vector3)new Vector2(x, y) + v3;
            yield return new WaitForSeconds(0.05f);
            transform.position = v3;
            // Passes the duration field rather than _duration, so later steps use the field's
            // value.
            StartCoroutine(Shake(X_amount, Y_amount, duration));

            yield break;
        }
        transform.position = v3;
        // The timer resets here, when the shake ends, and in ShakeThis.
        timer = 0;
    }
}
