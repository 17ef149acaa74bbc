/*
 * Runs a floating reward box that appears every 67 to 74 seconds. FloatingAppearanceTime waits,
 * rolls the reward type and amount, and hands them to Datacontroller_ by SendMessage. It then bobs
 * one object up and down while sliding the other toward target for 12 seconds, resets, and
 * schedules the next appearance through Retrun. ResetbyTouch cuts the cycle short and restarts it
 * once popup is closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Floating_Item : MonoBehaviour
{
    public GameObject floating_GO_UD;
    public GameObject floating_GO_Side;

    public GameObject target;

    public GameObject Datacontroller_;

    public GameObject Uvec3;
    public GameObject Dvec3;

    Vector3 FirstPosSide;
    Vector3 FirstPosUD;

    int[] list;

    public ParticleSystem PS_bp;
    public ParticleSystem PS_rp;

    float ti;

    /// <summary>
    /// Set while a cycle is scheduled or running; Retrun starts nothing while it is true.
    /// </summary>
    bool usingBox; 
    private bool NormalField = true;

    float Moving_Time;
    float appear_Time;

    public bool DirectShift;

    public GameObject popup;
    void Awake()
    {
        list = new int[2];
        Retrun();
        FirstPosSide = new Vector3(floating_GO_Side.transform.localPosition.x,
            floating_GO_Side.transform.localPosition.y, floating_GO_Side.transform.localPosition.z);
        FirstPosUD = new Vector3(floating_GO_UD.transform.localPosition.x,
            floating_GO_UD.transform.localPosition.y, floating_GO_UD.transform.localPosition.z);
    }
    private void Retrun()
    {
        if(usingBox == false)
        {
            ti = UnityEngine.Random.Range(67.0f, 74.0f);

            StartCoroutine(FloatingAppearanceTime(ti));

            usingBox = true;
        }
    }

    IEnumerator FloatingAppearanceTime(float x)
    {
        yield return new WaitForSeconds(x);

        // RG is 1 to 10, so 2 rolls in 10 give type 1.
        int RG = UnityEngine.Random.Range(1, 11);

        if(RG <= 2)//blue
        {
            list[0] = 1;
            // Amounts grow every 30 stages, with an exclusive upper bound: at Stage 45 the factor
            // is 2, giving 10 to 29 for type 1 and 50 to 79 for type 2.
            list[1] = UnityEngine.Random.Range((Manager.Instance.Stage / 30 + 1) * 5, ((Manager.Instance.Stage / 30 + 1) * 15));
        }
        else//red
        {
            list[0] = 2;
            list[1] = UnityEngine.Random.Range((Manager.Instance.Stage / 30 + 1) * 25, ((Manager.Instance.Stage / 30 + 1) * 40));
        }

        Datacontroller_.SendMessage("SetIncludeGoods", list);
        Datacontroller_.SendMessage("LoadAd");

        if(list[0] == 1)
        {
            PS_rp.Play();
            PS_bp.Stop();
        }
        else
        {
            PS_rp.Stop();
            PS_bp.Play();
        }

        // Nothing here sets NormalField false, so this loop ends through the 12 s branch.
        while (NormalField == true)
        {
            Moving_Time += Time.deltaTime;
            appear_Time += Time.deltaTime;

            if(appear_Time < 12.0f)
            {
                // Bob cycle: while Moving_Time is under 2 s the object eases toward Uvec3, from 2
                // to 4 s toward Dvec3, then the time resets and the cycle repeats.
                if (Moving_Time >= 2.0f)
                {
                    DirectShift = true;
                }
                if(Moving_Time < 2.0f && DirectShift == false)
                {
                    floating_GO_UD.transform.localPosition =
                    Vector3.Lerp(floating_GO_UD.transform.localPosition,
                    Uvec3.transform.localPosition, Time.deltaTime * 1);   
                }
                if(Moving_Time >= 2.0f && DirectShift == true)
                {
                    if(Moving_Time >= 4.0f)
                    {
                        DirectShift = false;
                        Moving_Time = 0;
                    }
                    floating_GO_UD.transform.localPosition =
                    Vector3.Lerp(floating_GO_UD.transform.localPosition,
                    Dvec3.transform.localPosition, Time.deltaTime * 1);
                }

                // Slides at one unit per second and stops on target.
                floating_GO_Side.transform.localPosition =
                  Vector3.MoveTowards(floating_GO_Side.transform.localPosition,
                  target.transform.localPosition, Time.deltaTime * 1);
            }
            else if(appear_Time > 12.0f) 
            {
                // Reached only once appear_Time is over 12; at exactly 12.0 neither branch runs
                // and the frame passes.
                floating_GO_Side.transform.localPosition =  FirstPosSide;
                floating_GO_UD.transform.localPosition = FirstPosUD;

                Moving_Time = 0;
                appear_Time = 0;

                DirectShift = false;

                usingBox = false;

                // usingBox was cleared just above, so this schedules the next appearance.
                Retrun();

                PS_bp.Stop();
                PS_bp.Clear();
                PS_rp.Stop();
                PS_rp.Clear();

                yield break;
            }

            yield return null;
        }
    }

    public void ResetbyTouch()
    {
        // Stops the wait or float in progress and resets as the 12 s end does, but the next wait
        // starts only once popup is inactive.
        StopAllCoroutines();

        floating_GO_Side.transform.localPosition = FirstPosSide;
        floating_GO_UD.transform.localPosition = FirstPosUD;

        Moving_Time = 0;
        appear_Time = 0;

        DirectShift = false;

        usingBox = false;

        PS_bp.Stop();
        PS_bp.Clear();
        PS_rp.Stop();
        PS_rp.Clear();

        StartCoroutine(DelayToFloatingItem());
    }

    IEnumerator DelayToFloatingItem()
    {
        yield return new WaitUntil(() => popup.gameObject.activeSelf == false);
        Retrun();
    }
}
