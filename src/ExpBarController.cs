/*
 * Shows experience as a fraction of MaxExp on a Slider; MaxExpChange empties the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpBarController : MonoBehaviour
{
    public GameObject HPGO;
    Slider ExpSlider;

    long NowExp;
    public long MaxExp;

    float NowPercent;

    void Awake()
    {
        ExpSlider = HPGO.GetComponent<Slider>();
    }

    public void ActiveExpChange(long x)
    {
        NowExp = x;
        // The float cast avoids integer division: 30 of 120 gives 0.25.
        NowPercent = (float)NowExp / MaxExp;
        ExpSlider.value = NowPercent;
    }

    public void MaxExpChange(long x)
    {
        MaxExp = x;
        ExpSlider.value = 0;
        NowPercent = 0;
        NowExp = 0;
    }
}
