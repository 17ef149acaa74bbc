/*
 * Shows health as text and two sliders: ActiveHPChange sets the main slider at once to current
 * over maximum HP, and Hp_late lowers the trailing slider toward it in timed steps. The startCo
 * flag lets only one drain loop run. NewHpSet refills both bars for a new maximum.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class HPBarController : MonoBehaviour
{

    public GameObject HPGO;
    public Text tx;
    public Slider HPSlider;
    public Slider HPSlider_Late;
    private long NowHp;
    public long MaxHp;
    private float NowPercent;
    private float PrePercent = 1;
    /// <summary>
    /// Set before Hp_late starts and cleared once the trailing bar catches up, so later hits don't
    /// start a second loop.
    /// </summary>
    private bool startCo = false;

    void Awake()
    {
        hpEmpty();
    }
    private void hpEmpty()
    {
        tx.text = string.Empty;
    }
    public void ActiveHPChange(long x)
    {       
        // At zero or below, both bars drop at once with no trailing drain.
        if (x <= 0)
        {
            x = 0;
            tx.text = x.ToString();
            HPSlider.value = 0;
            HPSlider_Late.value = 0;
        }
        else
        {          
            PrePercent = NowPercent;        
            NowHp = x;
            tx.text = x.ToString();          
            // The float cast avoids integer division. 250 of 1000 gives 0.25, not 0.
            NowPercent = (float)NowHp / MaxHp;        
            HPSlider.value = NowPercent;

            if (!startCo)
            {
                startCo = true;
                StartCoroutine(Hp_late());
            }
        }
    }
    IEnumerator Hp_late()
    {
        // It drops 0.02 every 0.04 seconds, so going from 1.0 to 0.25 takes 38 steps, about 1.5
        // seconds.
        if (HPSlider_Late.value > HPSlider.value)
        {
            HPSlider_Late.value -= 0.02f;
        }
        yield return new WaitForSeconds(0.04f);
        if (HPSlider_Late.value > HPSlider.value)
        {
            StartCoroutine(Hp_late());
        }
        else
        {
            startCo = false;
        }
    }

    public void NewHpSet(long x)      //改變MAX HP ,重置頭頂血量
    {            
        MaxHp = x;    
        tx.text = x.ToString();
        HPSlider.value = 1;
        HPSlider_Late.value = 1;

        PrePercent = 1;
        NowPercent = 1;
    }
    /// <summary>
    /// Only the stored maximum changes; the bars rescale on the next ActiveHPChange.
    /// </summary>
    public void MaxHpChange(long x)
    {
        MaxHp = x;
    }
}
