/*
 * Copies the slider value into spd and Time.timeScale on each change; a value of 0 pauses scaled
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity; 

public class SpeedSetting : MonoBehaviour
{
    Slider sd;
    
    public float spd;
    private void Awake()
    {
        sd = gameObject.GetComponent<Slider>();
        sd.onValueChanged.AddListener(delegate{SpeedSet();});
    }

    public void SpeedSet()
    {
        spd = sd.value;
        Time.timeScale = spd;
    }
}
