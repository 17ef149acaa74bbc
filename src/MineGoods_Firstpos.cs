/*
 * Hides its object three seconds after each enable; on disable it recenters its RectTransform and
 * cancels pending invokes.
 */
using UnityEngine;

public class MineGoods_Firstpos : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("TimeCheck",3f);
    }
    void TimeCheck()
    {
        gameObject.SetActive(false);
    }
    void OnDisable()
    {
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0f,0f,0f);
        CancelInvoke();
    }
}
