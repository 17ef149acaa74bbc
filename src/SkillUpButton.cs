/*
 * Keeps one skill's upgrade level, damage value and cost in PlayerPrefs, under keys built from the
 * GameObject's name, and shows them in the attached Text fields. Awake seeds the level at 1 on
 * first run and runs the unlock check, which ends by calling First_Cal. Start runs First_Cal once
 * more after 0.2 s. First_Cal recomputes damage and cost from the saved level and
 * DataController.Instance.Power. CharSkillButtonUp spends bp and a skill point to raise the level
 * by one, up to a cap of 20, then rewrites the same keys and labels; each of the five recognized
 * names has its own damage formula.
 */
using UnityEngine;
using UnityEngine.UI;


public class SkillUpButton : MonoBehaviour
{
    /// <summary>
    /// Set from gameObject.name in Awake, so any Inspector value is replaced. It prefixes every
    /// PlayerPrefs key and selects the switch case.
    /// </summary>
    public string buttonSName;

    public Text UILevelDisplay, UIDamageDisplay, CostDisplay,RemainSkillLevel;

    /// <summary>
    /// LockButton is hidden once the skill unlocks. FullLevel is shown when the level has reached
    /// 20.
    /// </summary>
    public GameObject LockButton, FullLevel;

    /// <summary>
    /// Set by the unlock check and read only there, to decide whether the skill image gets the grey
    /// tint.
    /// </summary>
    bool SkillUpgradeAble = false;

    public Image SkillImage;


    private void Awake()
    {
        buttonSName = gameObject.name;
        // Only the level is seeded here. The damage and cost keys are written by First_Cal, which
        // the next line reaches through the unlock check, so they exist before any button press
        // parses them.
        if (!PlayerPrefs.HasKey(buttonSName + "_buttonSLevel"))
        {
            PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", 1);
        }
       SkillMemutouchUpdateSkillAble();
    }

    void Start()
    {
        // Recomputes 0.2 s after Start, so the stored damage reflects the Power value at that
        // moment and not only the one read during Awake.
        Invoke("First_Cal", 0.2f);
    }

    public void First_Cal()
    {
        // A name outside the five cases writes no keys in this switch.
        switch (buttonSName)
        {
            case "SkillUpgrader_R":
                // Below the cap, damage and cost are both refreshed. At level 20 only damage is
                // refreshed, and FullLevel is shown.
                if (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") < 20)
                {
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    // R damage is Power*5 plus Power*level*0.1, truncated to long and stored as a
                    // string. With Power 100 at level 3 that is 500 + 30 = 530.
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 5) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.1f))).ToString());
                    // Cost formula shared by R, E, W and Q: level + (int)(level*level*0.2). Level
                    // 1 costs 1 + 0 = 1, level 5 costs 5 + 5 = 10, and level 10 costs 10 + 20 =
                    // 30.
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                }
                else
                {
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 5) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.1f))).ToString());
                    FullLevel.SetActive(true);
                }

                break;

            case "SkillUpgrader_E":
                if (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") < 20)
                {
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    // E damage does not use Power: it is 20 + level*3, so level 1 gives 23 and
                    // level 20 gives 80. It is shown with a "%" suffix.
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", (20 + (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 3)).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                }
                else
                {
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", (20 + (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 3)).ToString());
                    FullLevel.SetActive(true);
                }
                break;

            case "SkillUpgrader_W":
                if (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") < 20)
                {
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    // W damage is Power*1.4 plus Power*level*0.02. With Power 100 at level 5 that
                    // is about 140 + 10 = 150, before the cast to long drops any fraction.
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 1.4f) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.02f))).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                }
                else
                {
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 1.4f) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.02f))).ToString());
                    FullLevel.SetActive(true);
                }
                break;

            case "SkillUpgrader_Q":
                if (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") < 20)
                {
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    // Q damage is Power*1.8 plus Power*level*0.05. With Power 100 at level 2 that
                    // is about 180 + 10 = 190, before the cast to long drops any fraction.
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 1.8f) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.05f))).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                }
                else
                {
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 1.8f) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.05f))).ToString());
                    FullLevel.SetActive(true);
                }
                break;

            case "SkillUpgrader_P":
                if (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") < 20)
                {
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    // P stores damage as a float, not a string: 1 + Power*0.01 + Power*level*0.01.
                    // With Power 100 at level 2 that is 1 + 1 + 2 = 4.
                    PlayerPrefs.SetFloat(buttonSName + "_currentSDamage", 1.0f + ((DataController.Instance.Power * 0.01f) + ((DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel")) * 0.01f)));
                    // P's cost multiplies the square term by 0.02 rather than 0.2, so it grows
                    // more slowly: level 5 costs 5 + (int)0.5 = 5.
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.02f))).ToString());
                }
                else
                {
                    PlayerPrefs.SetFloat(buttonSName + "_currentSDamage", 1.0f + ((DataController.Instance.Power * 0.01f) + ((DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel")) * 0.01f)));
                    FullLevel.SetActive(true);
                }
                break;            
        }
        UILevelDisplay.text = PlayerPrefs.GetInt(buttonSName + "_buttonSLevel").ToString();
        // The damage label follows how each skill stores its value. E adds "%". P reads the float
        // and prints it with "{0:00.0}", so 4 becomes "04.0". The rest go through UIGoldDisplay.
        if (buttonSName == "SkillUpgrader_E")
        {
            UIDamageDisplay.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSDamage"))) + "%";
        }
        else if (buttonSName == "SkillUpgrader_P")
        {
            UIDamageDisplay.text = string.Format("{0:00.0}", PlayerPrefs.GetFloat(buttonSName + "_currentSDamage"));
        }
        else
        {
            UIDamageDisplay.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSDamage")));
        }
        // At the cap the cost key still holds what the last purchase stored, computed for level 20.
        CostDisplay.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSCost")));
        // RemainSkillPoint is read from DataController each time; this class keeps no copy.
        RemainSkillLevel.text = DataController.Instance.RemainSkillPoint.ToString();
    }

    /// <summary>
    /// Unlock check based on gameObject.name and DataController.Instance.Level. P is always
    /// upgradable, Q opens at level 5, W at 10, E at 15 and R at 20. Because the ifs are nested,
    /// each higher threshold is tested only once the lower one passes. The method ends by calling
    /// First_Cal, so the labels refresh whether or not anything unlocked.
    /// </summary>
    public void SkillMemutouchUpdateSkillAble()
    {
        // P only sets the flag; its LockButton and image colour are left as they are.
        if (gameObject.name == "SkillUpgrader_P")
        {
            SkillUpgradeAble = true;
        }

        if (DataController.Instance.Level >= 5)
        {
           if (gameObject.name == "SkillUpgrader_Q")
            {
                SkillUpgradeAble = true;
                LockButton.SetActive(false);
                // Full white undoes the grey tint that locked skills receive below.
                SkillImage.color = new Color(1, 1, 1);
            }
            if (DataController.Instance.Level >= 10)
            {
                if (gameObject.name == "SkillUpgrader_W")
                {
                    SkillUpgradeAble = true;
                    LockButton.SetActive(false);
                    SkillImage.color = new Color(1, 1, 1);
                }
                if (DataController.Instance.Level >= 15)
                {
                    if (gameObject.name == "SkillUpgrader_E")
                    {
                        SkillUpgradeAble = true;
                        LockButton.SetActive(false);
                        SkillImage.color = new Color(1, 1, 1);
                    }
                    if (DataController.Instance.Level >= 20)
                    {
                        if (gameObject.name == "SkillUpgrader_R")
                        {
                            SkillUpgradeAble = true;
                            LockButton.SetActive(false);
                            SkillImage.color = new Color(1, 1, 1);
                        }
                    }
                }
            }
        }
        // The flag is never cleared in this class, so once it is true, later calls do not grey the
        // image again.
        if (SkillUpgradeAble == false)
        {
            // Locked skills get a uniform grey tint on their image.
            SkillImage.color = new Color(0.41777778f, 0.41777778f, 0.41777778f);
        }
        First_Cal();
    }

    /// <summary>
    /// Upgrade handler. All three checks must pass: cost within bp, level below 20, and at least
    /// one skill point. Otherwise the else branch logs or shows which check failed, testing the cap
    /// first.
    /// </summary>
    public void CharSkillButtonUp()
    {
        // The cost parsed here was written by First_Cal or by the previous purchase, for the
        // current level.
        if (long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSCost")) <= DataController.Instance.bp
            && PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") < 20
            && DataController.Instance.RemainSkillPoint >= 1)
        {
            // Bp is deducted before the level rises, so the price paid is the one for the old
            // level: going from 4 to 5 costs 4 + (int)3.2 = 7.
            DataController.Instance.SubBp(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSCost")));

            // Every formula below reads this raised level.
            PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + 1);

            // These cases repeat First_Cal's formulas without the cap branch. The cost now written
            // is the price of the next step.
            switch (buttonSName)
            {
                case "SkillUpgrader_R":
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 5L) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.1f))).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                    break;

                case "SkillUpgrader_E":
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", (20 + (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 3)).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                    break;

                case "SkillUpgrader_W":
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 1.4f) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.02f))).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                    break;

                case "SkillUpgrader_Q":
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    PlayerPrefs.SetString(buttonSName + "_currentSDamage", ((long)((DataController.Instance.Power * 1.8f) + (DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.05f))).ToString());
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.2f))).ToString());
                    break;

                case "SkillUpgrader_P":
                    PlayerPrefs.SetInt(buttonSName + "_buttonSLevel", PlayerPrefs.GetInt(buttonSName + "_buttonSLevel"));
                    PlayerPrefs.SetFloat(buttonSName + "_currentSDamage", 1.0f+((DataController.Instance.Power * 0.01f) + ((DataController.Instance.Power * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel")) * 0.01f)));
                    PlayerPrefs.SetString(buttonSName + "_currentSCost", ((PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") + (int)(PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") * 0.02f))).ToString());
                    break;
            }
            // The setter ignores the value and recounts the points from the saved levels, so the
            // level raised above uses up one point.
            DataController.Instance.RemainSkillPoint = 1;
            RemainSkillLevel.text = DataController.Instance.RemainSkillPoint.ToString();
            UILevelDisplay.text = PlayerPrefs.GetInt(buttonSName + "_buttonSLevel").ToString();
            if (buttonSName == "SkillUpgrader_E")
            {
                UIDamageDisplay.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSDamage"))) + "%";
            }
            else if (buttonSName == "SkillUpgrader_P")
            {
                UIDamageDisplay.text = string.Format("{0:00.0}", PlayerPrefs.GetFloat(buttonSName + "_currentSDamage"));
            }
            else
            {
                UIDamageDisplay.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSDamage")));
            }
            CostDisplay.text = DataController.Instance.UIGoldDisplay(long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSCost")));
        }
        else
        {
            // Level 20 is checked first, so a maxed skill shows FullLevel even when bp or points
            // are also short.
            if (PlayerPrefs.GetInt(buttonSName + "_buttonSLevel") == 20)
            {
                FullLevel.SetActive(true);
            }
            else if (long.Parse(PlayerPrefs.GetString(buttonSName + "_currentSCost")) > DataController.Instance.bp)
            {
                Debug.Log("Not enough Bp");
            }
            else
            {
                // Reached only when the cost fits within bp and the level is below 20, so
                // RemainSkillPoint was below 1.
                Debug.Log("Not enough SkillPoint");
            }            
        }
    }
}
