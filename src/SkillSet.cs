/*
 * Drives one skill button, chosen by its GameObject name among SkillButton_Q, _W, _E and _R. A
 * button opens at a player level threshold (Q 5, W 10, E 15, R 20), which is checked in Awake and
 * again in LevelUpToSkillAbleCheck. Once a button is open, SkillNewSetting starts a pair of
 * self-restarting coroutines: one adds DelayTime to the skill's timer and fills CoolImage, and the
 * other copies the same ratio to OutlineImage. When the timer passes SkillCool, Skilluse becomes
 * true. SkillUseActive then tells the player object, restarts the cooldown and marks the static
 * oneSkillUsing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SkillSet : MonoBehaviour
{
    private string SkillName;
    private float SkillCool;

    /// <summary>
    /// This is only ever set to true here, and it gates SkillNewSetting, so a closed button starts
    /// no cooldown.
    /// </summary>
    public bool SkillAble;

    private Image CoolImage;
    private Image OutlineImage;

    private Text LevelLimit;

    public GameObject ASI;
    private GameObject player;
    /// <summary>
    /// Stops LevelUpToSkillAbleCheck from reopening a button, which would restart its cooldown.
    /// </summary>
    private bool OpenCheck;

    /// <summary>
    /// Tick length in seconds: each coroutine step adds it to the timer and then waits it.
    /// </summary>
    public float DelayTime = 0.2f;
    private float ti_r, ti_e, ti_w, ti_q;
    public bool Skilluse;
    /// <summary>
    /// Static, so every button sees the same value; this class only ever sets it to true.
    /// </summary>
    public static bool SheenPassiveUseAble = false;
    public Image SheenStatePlayer;
    /// <summary>
    /// Static, so one button's use blocks every other button's SkillUseActive; this class never
    /// sets it back to false.
    /// </summary>
    public static bool oneSkillUsing;
    private bool AutoSkillbool;

    private void Awake()
    {
        player = GameObject.FindWithTag("Player");
        if (!PlayerPrefs.HasKey(gameObject.name + "_Level"))
        {
            PlayerPrefs.SetInt(gameObject.name + "_Level", 1);
        }

        // The checks nest, so level 12, for example, opens only Q and W; each button then tests
        // its own name.
        if (DataController.Instance.Level >= 5)
        {
            if (gameObject.name == "SkillButton_Q")
            {
                SkillAble = true;
            }

            if (DataController.Instance.Level >= 10)
            {
                if (gameObject.name == "SkillButton_W")
                {
                    SkillAble = true;
                }

                if (DataController.Instance.Level >= 15)
                {
                    if (gameObject.name == "SkillButton_E")
                    {
                        SkillAble = true;
                    }

                    if (DataController.Instance.Level >= 20)
                    {
                        if (gameObject.name == "SkillButton_R")
                        {
                            SkillAble = true;
                        }
                    }
                }
            }
        }



        LevelLimit = GetComponentInChildren<Text>();

        CoolImage = gameObject.transform.GetChild(0).transform.GetChild(2).GetComponent<Image>();
        OutlineImage = gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Image>();

        // An open button's 1 lasts only until SkillNewSetting's first tick, which runs at once and
        // sets the fill to DelayTime / SkillCool, e.g. 0.2 / 5 = 0.04.
        if (SkillAble == false)
        {
            CoolImage.fillAmount = 0;
        }

        else
        {
            CoolImage.fillAmount = 1;
        }
        if (CoolImage == null)
        {
            Debug.Log("CoolImage Can't find");
        }

        SkillName = gameObject.name;

        SkillNewSetting();
        // A skill already open at load has its cooldown running, so a level-up opens it no more.
        OpenCheck = SkillAble;

    }

    private void Start()
    {
        // Buttons already open at load get their level text cleared and their outline shown here;
        // LevelUpToSkillAbleCheck does the same for buttons opened later.
        if (SkillAble == true)
        {
            LevelLimit.text = "";
            OutlineImage.color = new Color(1, 1, 1, 1);
            gameObject.transform.GetChild(0).GetChild(1).GetComponent<Outline>().enabled = true;
        }





    }


    /// <summary>
    /// Reads the level from the P_Level PlayerPrefs key rather than DataController.Instance.Level
    /// as Awake does. Each block matches one name, so at most one runs, and OpenCheck makes a
    /// repeat call do nothing: with P_Level 10, SkillButton_W opens on the first call only.
    /// </summary>
    public void LevelUpToSkillAbleCheck()
    {
        if(PlayerPrefs.GetInt("P_Level") >= 5 && gameObject.name == "SkillButton_Q" && OpenCheck != true)
        {
            SkillAble = true;
            SkillNewSetting();
            OpenCheck = true;

            LevelLimit.text = "";
            OutlineImage.color = new Color(1, 1, 1, 1);
            gameObject.transform.GetChild(0).GetChild(1).GetComponent<Outline>().enabled = true;
        }
        if (PlayerPrefs.GetInt("P_Level") >= 10 && gameObject.name == "SkillButton_W" && OpenCheck != true)
        {
            SkillAble = true;
            SkillNewSetting();
            OpenCheck = true;

            LevelLimit.text = "";
            OutlineImage.color = new Color(1, 1, 1, 1);
            gameObject.transform.GetChild(0).GetChild(1).GetComponent<Outline>().enabled = true;
        }
        if (PlayerPrefs.GetInt("P_Level") >= 15 && gameObject.name == "SkillButton_E" && OpenCheck != true)
        {
            SkillAble = true;
            SkillNewSetting();
            OpenCheck = true;

            LevelLimit.text = "";
            OutlineImage.color = new Color(1, 1, 1, 1);
            gameObject.transform.GetChild(0).GetChild(1).GetComponent<Outline>().enabled = true;
        }
        if (PlayerPrefs.GetInt("P_Level") >= 20 && gameObject.name == "SkillButton_R" && OpenCheck != true)
        {
            SkillAble = true;
            SkillNewSetting();
            OpenCheck = true;

            LevelLimit.text = "";
            OutlineImage.color = new Color(1, 1, 1, 1);
            gameObject.transform.GetChild(0).GetChild(1).GetComponent<Outline>().enabled = true;
        }
    }


    /// <summary>
    /// Sets this skill's cooldown length and starts the fill coroutines. It only does this once the
    /// skill is available. The outline loop of the last cooldown is stopped first.
    /// </summary>
    private void SkillNewSetting()
    {
        StopAllCoroutines();
        switch (SkillName)
        {
            case "SkillButton_R":
                if (SkillAble)
                {
                    SkillCool = 10;
                    StartCoroutine(CoSkill_R(DelayTime));
                    StartCoroutine(CoSkill_R_Outline(DelayTime));
                }
                break;

            case "SkillButton_E":
                if (SkillAble)
                {
                    SkillCool = 5;
                    StartCoroutine(CoSkill_E(DelayTime));
                    StartCoroutine(CoSkill_E_Outline(DelayTime));
                }
                break;
                
            case "SkillButton_W":
                if (SkillAble)
                {
                    SkillCool = 4;
                    StartCoroutine(CoSkill_W(DelayTime));
                    StartCoroutine(CoSkill_W_Outline(DelayTime));
                }
                break;

            case "SkillButton_Q":
                if (SkillAble)
                {
                    SkillCool = 5;
                    StartCoroutine(CoSkill_Q(DelayTime));
                    StartCoroutine(CoSkill_Q_Outline(DelayTime));
                }
                break;

        }
    }

    /// <summary>
    /// Each step adds x and sets the fill before testing, so with SkillCool 10 and DelayTime 0.2
    /// the test passes after 50 or 51 steps, depending on float rounding of the sum, which is
    /// roughly 10 s.
    /// </summary>
    IEnumerator CoSkill_R(float x)
    {
        ti_r = ti_r + x;

        float rate = ti_r / SkillCool;

        CoolImage.fillAmount = rate;

        if (ti_r > SkillCool)
        {
            SkillUsingAble();
            // Resetting here lets the next SkillNewSetting start from zero. The outline loop is
            // still running, so it then reads 0 and shows an empty outline while CoolImage stays
            // full.
            ti_r = 0;

            yield break;
        }
        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_R(DelayTime));
    }
    /// <summary>
    /// This only mirrors the timer and never stops by itself; it keeps re-scheduling until the next
    /// SkillNewSetting stops it.
    /// </summary>
    IEnumerator CoSkill_R_Outline(float x)
    {
        float rate = ti_r / SkillCool;

        OutlineImage.fillAmount = rate;


        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_R_Outline(DelayTime));
    }


    IEnumerator CoSkill_E(float x)
    {
        ti_e = ti_e + x;

        float rate = ti_e / SkillCool;

        CoolImage.fillAmount = rate;

        if (ti_e > SkillCool)
        {
            SkillUsingAble();
            ti_e = 0;

            yield break;
        }
        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_E(DelayTime));
    }
    IEnumerator CoSkill_E_Outline(float x)
    {
        float rate = ti_e / SkillCool;

        OutlineImage.fillAmount = rate;
     

        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_E_Outline(DelayTime));
    }

    IEnumerator CoSkill_W(float x)
    {
        ti_w = ti_w + x;

        float rate = ti_w / SkillCool;

        CoolImage.fillAmount = rate;

        if (ti_w > SkillCool)
        {
            SkillUsingAble();
            ti_w = 0;

            yield break;
        }
        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_W(DelayTime));
    }
    IEnumerator CoSkill_W_Outline(float x)
    {
        float rate = ti_w / SkillCool;

        OutlineImage.fillAmount = rate;


        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_W_Outline(DelayTime));
    }

    IEnumerator CoSkill_Q(float x)
    {
        ti_q = ti_q + x;

        float rate = ti_q / SkillCool;

        CoolImage.fillAmount = rate;

        if (ti_q > SkillCool)
        {
            SkillUsingAble();
            ti_q = 0;

            yield break;
        }
        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_Q(DelayTime));
    }
    IEnumerator CoSkill_Q_Outline(float x)
    {
        float rate = ti_q / SkillCool;

        OutlineImage.fillAmount = rate;


        yield return new WaitForSeconds(x);
        StartCoroutine(CoSkill_Q_Outline(DelayTime));
    }



    void SkillUsingAble()
    {       
        Skilluse = true;
    }


    public void SkillUseActive()
    {
        // All three conditions must hold: the cooldown has finished, auto mode is off and no skill
        // has set the shared lock.
        if (Skilluse == true  && AutoSkillbool == false && oneSkillUsing == false)
        {
            // If any of the three slots holds 14, SheenStatePlayer and the static flag are enabled
            // before the skill is sent.
            if(PlayerPrefs.GetInt("Item_Slot_1") == 14 || PlayerPrefs.GetInt("Item_Slot_2") == 14 || PlayerPrefs.GetInt("Item_Slot_3") == 14)
            {
                SheenStatePlayer.enabled = true;
                SheenPassiveUseAble = true;
            }

            // SendMessage calls SkillAct_NotAuto, with the button name as its argument, on the
            // player object's components.
            player.SendMessage("SkillAct_NotAuto", SkillName);
            // The timer was reset to 0 when it finished, so this starts a full cooldown.
            SkillNewSetting();

            Skilluse = false;

            oneSkillUsing = true;
            // The previous state is saved before State is switched to Skill; reversing these two
            // lines would store Skill as the previous state.
            PlayerAI.PreState = PlayerAI.State;
            PlayerAI.State = Char_State.Skill;

        }

    }

    /// <summary>
    /// Toggles AutoSkillbool; while it is on, SkillUseActive ignores presses.
    /// </summary>
    public void AutoSkillset()
    {
        if (AutoSkillbool == true)
        {
            AutoSkillbool = false;
        }
        else if (AutoSkillbool == false)
        {
            AutoSkillbool = true;
        }
        
    }
}
