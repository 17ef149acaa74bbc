/*
 * Drives a passive bleed effect whose stack count, shared through a static field, sets how many of
 * five blood objects appear. PassiveActive lays them out and starts two polling coroutines once
 * per round; PassiveAct keeps the effect on the chased target and spinning, and
 * PassiveImagechasingCamera keeps the images facing the camera. Both end when Manager's round
 * number changes, and changeforSkillR resets everything at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Passive_Blooding : MonoBehaviour
{
    public GameObject BloodingDisplayForEmeny;//emeny display skillcallCount

    Vector3 FirstPos;

    public GameObject chasingTarget;
    public GameObject Cam;

    public GameObject[] bloodGO;
    public GameObject[] bloodImage;
    public GameObject Effect_R_5Stack;
    Vector3 StackFirstPos;

    Spine.Unity.SkeletonAnimation SA_Skilll_R_5Stack;
    ParticleSystem PS_Blooding;

    /// <summary>
    /// Round the current run belongs to; it starts at 0 and PassiveAct refreshes it when the round
    /// changes.
    /// </summary>
    int preRN;

    /// <summary>
    /// Static, so every Passive_Blooding shares one count; Stackup caps it at 5, and the round
    /// change or changeforSkillR sets it back to 0.
    /// </summary>
    public static int passiveStack;

    private void Awake()
    {
        FirstPos = this.gameObject.transform.position;

        SA_Skilll_R_5Stack = Effect_R_5Stack.transform.GetChild(1).GetComponent<Spine.Unity.SkeletonAnimation>();
        PS_Blooding = Effect_R_5Stack.transform.GetChild(0).GetComponent<ParticleSystem>();
    }

    public void Stackup()
    {
        if (passiveStack < 5)
        {
            passiveStack += 1;
        }
    }

    bool preventmanyCoroutine;
    float ti_r;
    public GameObject PassivePForenemy;
    public UnityEngine.UI.Text Stackvalue;

    public void PassiveActive(GameObject go)
    {        
        chasingTarget = go;

        // For n stacks, objects 1 to n−1 are turned about y in steps of 360/n from object 0: two
        // stacks sit 180° apart, five at 72° steps. A stack of 0 activates all five without
        // turning them.
        switch (passiveStack)
        {
            case 0:
                bloodGO[0].SetActive(true);
                bloodGO[1].SetActive(true);
                bloodGO[2].SetActive(true);
                bloodGO[3].SetActive(true);
                bloodGO[4].SetActive(true);
                break;
            case 1:
                bloodGO[0].SetActive(true);
                bloodGO[1].SetActive(false);
                bloodGO[2].SetActive(false);
                bloodGO[3].SetActive(false);
                bloodGO[4].SetActive(false);

                break;
            case 2:
                bloodGO[0].SetActive(true);
                bloodGO[1].SetActive(true);
                bloodGO[1].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 180, 0);
                bloodGO[2].SetActive(false);
                bloodGO[3].SetActive(false);
                bloodGO[4].SetActive(false);
                break;
            case 3:
                bloodGO[0].SetActive(true);
                bloodGO[1].SetActive(true);
                bloodGO[1].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 120, 0);
                bloodGO[2].SetActive(true);
                bloodGO[2].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 240, 0);
                bloodGO[3].SetActive(false);
                bloodGO[4].SetActive(false);
                break;
            case 4:
                bloodGO[0].SetActive(true);
                bloodGO[1].SetActive(true);
                bloodGO[1].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 90, 0);
                bloodGO[2].SetActive(true);
                bloodGO[2].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 180, 0);
                bloodGO[3].SetActive(true);
                bloodGO[3].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 270, 0);
                bloodGO[4].SetActive(false);

                break;
            case 5:
                bloodGO[0].SetActive(true);
                bloodGO[1].SetActive(true);
                bloodGO[1].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 72, 0);
                bloodGO[2].SetActive(true);
                bloodGO[2].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 144, 0);
                bloodGO[3].SetActive(true);
                bloodGO[3].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 216, 0);
                bloodGO[4].SetActive(true);
                bloodGO[4].transform.rotation = Quaternion.Euler(0, bloodGO[0].transform.rotation.eulerAngles.y + 288, 0);

                // The fifth stack also plays the Skill_R_5Stack animation once and starts the
                // blood particles.
                SA_Skilll_R_5Stack.state.SetAnimation(0, "Skill_R_5Stack", false);
                PS_Blooding.Play();

                break;
        }
        PassivePForenemy.SetActive(true);
        Stackvalue.text = passiveStack.ToString();
        // The flag stops repeat calls in the same round from starting more loops; later calls only
        // update the layout and the stack label.
        if (preventmanyCoroutine == false)
        {
            StartCoroutine(PassiveAct());
            StartCoroutine(PassiveImagechasingCamera(preRN));
            preventmanyCoroutine = true;
        }

    }

    IEnumerator PassiveAct()
    {
        if (preRN == Manager.Instance.RoundNumber)
        {
            // 돌기
            this.gameObject.transform.position = chasingTarget.transform.position;// 플레이어 위치 따라가기
            // Turns by 200 × the frame's deltaTime degrees on each 0.02 s tick, about the world y
            // axis.
            this.gameObject.transform.Rotate(-Vector3.up, Time.deltaTime * 200, Space.World);

            if (passiveStack == 5)
                Effect_R_5Stack.transform.position = chasingTarget.transform.position + new Vector3(0,2,0);
        }

        yield return new WaitForSeconds(0.02f);
        // On a round change this run does the reset: it returns to the start position, clears the
        // stack, hides the enemy indicator, records the new round and lets PassiveActive start the
        // loops again.
        if (preRN == Manager.Instance.RoundNumber)
        {
            StartCoroutine(PassiveAct());
        }
        else
        {
            this.gameObject.transform.position = FirstPos;
            passiveStack = 0;
            PassivePForenemy.SetActive(false);
            preRN = Manager.Instance.RoundNumber;
            preventmanyCoroutine = false;
            yield break;
        }
    }

    /// <summary>
    /// Turns the five images toward the camera every 0.1 s, and stops on the same round change,
    /// checked against the round it started in, since PassiveAct records the new one.
    /// </summary>
    IEnumerator PassiveImagechasingCamera(int rn)
    {
        if (rn == Manager.Instance.RoundNumber)
        {
            for (int i = 0; i < 5; i++)
            {
                bloodImage[i].transform.LookAt(Cam.transform.position);
            }
        }
        yield return new WaitForSeconds(0.1f);
        if (rn == Manager.Instance.RoundNumber)
        {
            StartCoroutine(PassiveImagechasingCamera(rn));
        }
        else
        {
            yield break;
        }


    }

    public void changeforSkillR()
    {
        // Stopping all coroutines ends both loops at once, so the flag has to be cleared here for
        // the next PassiveActive to restart them.
        StopAllCoroutines();
        this.gameObject.transform.position = FirstPos;
        passiveStack = 0;
        PassivePForenemy.SetActive(false);

        // Also returns the five-stack effect to local zero and stops the particles, which the
        // round-change reset leaves untouched.
        Effect_R_5Stack.transform.localPosition = new Vector3(0, 0, 0);
        PS_Blooding.Stop();
        preventmanyCoroutine = false;
    }

}
