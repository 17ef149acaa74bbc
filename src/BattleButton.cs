/*
 * Runs one tier button in the battle-selection popup. Each button reads its own GameObject name
 * and the saved "Tier" progress in PlayerPrefs, and from these shows one of two rewards. Clicking
 * it copies that tier's enemy stats and reward into static fields that all buttons share. TurretAI
 * reads those statics: StateUpdate copies hp, df and at, and ToDie pays out gold and bp and
 * compares SellectedTier with the saved tier. The static HDSellect event links the buttons, so
 * each click first clears every highlight. BattleStart launches a fight only after some button has
 * set the shared selection flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BattleButton : MonoBehaviour {
    /// <summary>
    /// Copied from the GameObject's name in Awake, and every switch below matches on these exact
    /// names. A button whose scene name matches no case is skipped by both FirstCal and
    /// TierSellected.
    /// </summary>
    string ButtonName;
    /// <summary>
    /// These UI references and SellectSlot are found by fixed child indices in Awake, so the order
    /// of the button's children in the hierarchy must not change.
    /// </summary>
    UnityEngine.UI.Text BP_Amount;
    UnityEngine.UI.Text Coin_Amount;
    UnityEngine.UI.Text first_clear;
    UnityEngine.UI.Image Tier;


    /// <summary>
    /// For a reachable tier FirstCal turns on exactly one of this pair: ImageBP once the tier is
    /// passed, ImageRP while it is the current one. For a tier above the saved progress it changes
    /// neither.
    /// </summary>
    public GameObject ImageBP;
    public GameObject ImageRP;

    /// <summary>
    /// Set by TierSellected. When TurretAI dies, false sends bp to AddBp and true sends it to
    /// AddRp; gold is paid either way.
    /// </summary>
    public static bool Goods;
    /// <summary>
    /// Holds the reward amount for whichever currency Goods picks, so it is not only a BP amount.
    /// </summary>
    public static long bp;
    public static long gold;
    public GameObject BattlePopup;
    GameObject SellectSlot;

    #region Sellect Data

    /// <summary>
    /// Enemy stats of the last tier selected. They keep their value until another reachable tier is
    /// clicked, and TurretAI.StateUpdate copies them into the turret.
    /// </summary>
    public static long hp;
    public static long df;
    public static long at;

    /// <summary>
    /// Tier index from 1 (Bronze_3) to 9 (Gold_1). TurretAI.ToDie raises the saved "Tier" only when
    /// this equals it. Example: saved Tier 3, select Bronze_1 (3), win, and the saved Tier becomes
    /// 4.
    /// </summary>
    public static int SellectedTier;

    public static int Clear = 0;

    #endregion
    /// <summary>
    /// Static, so one flag serves all buttons: any button's HDSellect_1 clears it, and only a
    /// successful TierSellected sets it. BattleStart reads it to decide whether a battle may begin.
    /// </summary>
    private static bool Sellect;

    private void Awake()
    {
        // Every button subscribes so one selection clears the highlight on all the others, and
        // unsubscribes when destroyed.
        HDSellect += HDSellect_1;

        // A missing key means a fresh save. Starting at 1 makes only Bronze_3 selectable.
        if (!PlayerPrefs.HasKey("Tier"))
        {
            PlayerPrefs.SetInt("Tier", 1);
        }
        first_clear = this.gameObject.transform.GetChild(5).GetComponent<UnityEngine.UI.Text>();
        BP_Amount = this.gameObject.transform.GetChild(8).GetComponent<UnityEngine.UI.Text>();
        Coin_Amount = this.gameObject.transform.GetChild(10).GetComponent<UnityEngine.UI.Text>();
        SellectSlot = this.gameObject.transform.GetChild(2).gameObject;
        Tier = this.gameObject.transform.GetChild(11).GetComponent<UnityEngine.UI.Image>();

        ButtonName = this.gameObject.name;
        // OnEnable calls FirstCal again, so the labels are rebuilt from the saved tier whenever
        // the button is re-enabled after a clear.
        FirstCal();
        
    }

    private void OnDestroy()
    {
        HDSellect -= HDSellect_1;
    }

    /// <summary>
    /// Each case follows one rule for tier n (Bronze_3 = 1 up to Gold_1 = 9). If the saved Tier is
    /// above n, the button shows ImageBP and the small reward. If it equals n, it shows ImageRP and
    /// ten times that amount. Example for Silver_3 (n = 4): Tier 5 shows 40 and 50000, Tier 4 shows
    /// 400 and 500000. These labels are display only and must match what TierSellected stores.
    /// </summary>
    public void FirstCal()
    {
        switch (ButtonName)
        {
            case "UI_Tier_Bronze_3":
                if (PlayerPrefs.GetInt("Tier") >= 2)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    // The label is cleared only in the passed branch; the current-tier branch
                    // leaves the text it already has.
                    first_clear.text = string.Empty;
                    BP_Amount.text = "5";
                    Coin_Amount.text = "1000";
                }
                else if (PlayerPrefs.GetInt("Tier") <= 1)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    BP_Amount.text = "50";
                    Coin_Amount.text = "10000";
                }
                break;
            case "UI_Tier_Bronze_2":
                if (PlayerPrefs.GetInt("Tier") >= 3)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    // The tier image is set to white for any reachable tier. A locked tier keeps
                    // the colour from the scene, and Bronze_3 never touches it.
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "10";
                    Coin_Amount.text = "5000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 2)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "100";
                    Coin_Amount.text = "50000";
                }
                break;
            case "UI_Tier_Bronze_1":
                if (PlayerPrefs.GetInt("Tier") >= 4)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "20";
                    Coin_Amount.text = "10000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 3)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "200";
                    Coin_Amount.text = "100000";
                }
                break;
            case "UI_Tier_Silver_3":
                if (PlayerPrefs.GetInt("Tier") >= 5)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "40";
                    Coin_Amount.text = "50000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 4)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "400";
                    Coin_Amount.text = "500000";
                }
                break;
            case "UI_Tier_Silver_2":
                if (PlayerPrefs.GetInt("Tier") >= 6)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "60";
                    Coin_Amount.text = "75000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 5)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "600";
                    Coin_Amount.text = "750000";
                }
                break;
            case "UI_Tier_Silver_1":
                if (PlayerPrefs.GetInt("Tier") >= 7)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "80";
                    Coin_Amount.text = "100000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 6)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "800";
                    Coin_Amount.text = "1000000";
                }
                break;
            case "UI_Tier_Gold_3":
                if (PlayerPrefs.GetInt("Tier") >= 8)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "100";
                    Coin_Amount.text = "200000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 7)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "1000";
                    Coin_Amount.text = "2000000";
                }
                break;
            case "UI_Tier_Gold_2":
                if (PlayerPrefs.GetInt("Tier") >= 9)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "140";
                    Coin_Amount.text = "400000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 8)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "1400";
                    Coin_Amount.text = "4000000";
                }
                break;
            case "UI_Tier_Gold_1":
                if (PlayerPrefs.GetInt("Tier") >= 10)
                {
                    ImageBP.SetActive(true);
                    ImageRP.SetActive(false);
                    Tier.color = new Color(1f, 1f, 1f);
                    first_clear.text = string.Empty;
                    BP_Amount.text = "200";
                    Coin_Amount.text = "600000";
                }
                else if (PlayerPrefs.GetInt("Tier") >= 9)
                {
                    ImageBP.SetActive(false);
                    ImageRP.SetActive(true);
                    Tier.color = new Color(1f, 1f, 1f);
                    BP_Amount.text = "2000";
                    Coin_Amount.text = "6000000";
                }
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Static, so it is shared by every button. It is raised without a null check, so at least one
    /// button must have run Awake and subscribed before it fires.
    /// </summary>
    public delegate void Sellected_Handler();
    public static event Sellected_Handler HDSellect;

    #region 기능

    /// <summary>
    /// Runs on every subscribed button, including the one being clicked. It clears that button's
    /// highlight and the shared flag.
    /// </summary>
    void HDSellect_1()
    {
        Sellect = false;
        SellectSlot.SetActive(false);
    }

    /// <summary>
    /// Raising HDSellect first turns off every slot, this button's included. The activeSelf check
    /// below therefore passes, and a second click on the same button selects it again instead of
    /// toggling it off. Example: with saved Tier 5, clicking Silver_2 stores hp 250000, df 4500, at
    /// 3000, Goods true, bp 600 and gold 750000.
    /// </summary>
    public void TierSellected()
    {
        HDSellect();
        
        if (SellectSlot.activeSelf == false)
        {

            switch (ButtonName)
            {
                case "UI_Tier_Bronze_3":
                    // SellectedTier is written before the access check. Clicking a locked tier
                    // still changes it, but it leaves Sellect false, so BattleStart refuses to
                    // run.
                    SellectedTier = 1;
                    if (PlayerPrefs.GetInt("Tier") >= 1)
                    {
                        SellectSlot.SetActive(true);          //Bronze3 | Sellected
                        hp = 10000;
                        df = 300;
                        at = 200;

                        // Uses the same passed-or-current split as FirstCal, so the stored reward
                        // matches the label shown on this button.
                        if (PlayerPrefs.GetInt("Tier") >= 2)
                        {
                            Goods = false;
                            bp = 5;
                            gold = 1000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 50;
                            gold = 10000;
                        }
                        // The flag is set only after this tier's stats and reward are stored, so
                        // BattleStart never reads values from a previous selection.
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }


                    break;

                case "UI_Tier_Bronze_2":
                    SellectedTier = 2;
                    if (PlayerPrefs.GetInt("Tier") >= 2)
                    {
                        SellectSlot.SetActive(true);         //Bronze2 | Sellected
                        hp = 50000;
                        df = 500;
                        at = 500;

                        if (PlayerPrefs.GetInt("Tier") >= 3)
                        {
                            Goods = false;
                            bp = 10;
                            gold = 5000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 100;
                            gold = 50000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                        
                    }
                    break;
                case "UI_Tier_Bronze_1":
                    SellectedTier = 3;
                    if (PlayerPrefs.GetInt("Tier") >= 3)
                    {
                        SellectSlot.SetActive(true);              //Bronze1 | Sellected
                        hp = 100000;
                        df = 1000;
                        at = 1000;

                        if (PlayerPrefs.GetInt("Tier") >= 4)
                        {
                            Goods = false;
                            bp = 20;
                            gold = 10000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 200;
                            gold = 100000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                case "UI_Tier_Silver_3":

                    SellectedTier = 4;
                    if (PlayerPrefs.GetInt("Tier") >= 4)
                    {
                        SellectSlot.SetActive(true);              //Silver3 | Sellected
                        hp = 170000;
                        df = 2000;
                        at = 2000;

                        if (PlayerPrefs.GetInt("Tier") >= 5)
                        {
                            Goods = false;
                            bp = 40;
                            gold = 50000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 400;
                            gold = 500000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                case "UI_Tier_Silver_2":
                    SellectedTier = 5;
                    if (PlayerPrefs.GetInt("Tier") >= 5)
                    {
                        SellectSlot.SetActive(true);              //Silver2 | Sellected
                        hp = 250000;
                        df = 4500;
                        at = 3000;

                        if (PlayerPrefs.GetInt("Tier") >= 6)
                        {
                            Goods = false;
                            bp = 60;
                            gold = 75000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 600;
                            gold = 750000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                case "UI_Tier_Silver_1":
                    SellectedTier = 6;
                    if (PlayerPrefs.GetInt("Tier") >= 6)
                    {
                        SellectSlot.SetActive(true);              //Silver1 | Sellected
                        hp = 350000;
                        df = 6000;
                        at = 5000;

                        if (PlayerPrefs.GetInt("Tier") >= 7)
                        {
                            Goods = false;
                            bp = 80;
                            gold = 100000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 800;
                            gold = 1000000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                case "UI_Tier_Gold_3":
                    SellectedTier = 7;
                    if (PlayerPrefs.GetInt("Tier") >= 7)
                    {
                        SellectSlot.SetActive(true);              //Gold3 | Sellected
                        hp = 500000;
                        df = 8000;
                        at = 8000;

                        if (PlayerPrefs.GetInt("Tier") >= 8)
                        {
                            Goods = false;
                            bp = 100;
                            gold = 200000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 1000;
                            gold = 2000000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                case "UI_Tier_Gold_2":
                    SellectedTier = 8;
                    if (PlayerPrefs.GetInt("Tier") >= 8)
                    {
                        SellectSlot.SetActive(true);              //Gold2 | Sellected
                        hp = 800000;
                        df = 10000;
                        at = 10000;

                        if (PlayerPrefs.GetInt("Tier") >= 9)
                        {
                            Goods = false;
                            bp = 140;
                            gold = 400000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 1400;
                            gold = 4000000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                case "UI_Tier_Gold_1":
                    SellectedTier = 9;
                    if (PlayerPrefs.GetInt("Tier") >= 9)
                    {
                        SellectSlot.SetActive(true);              //Gold1 | Sellected
                        hp = 1500000;
                        df = 20000;
                        at = 20000;

                        if (PlayerPrefs.GetInt("Tier") >= 10)
                        {
                            Goods = false;
                            bp = 200;
                            gold = 600000;
                        }
                        else
                        {
                            Goods = true;
                            bp = 2000;
                            gold = 6000000;
                        }
                        Sellect = true;
                        SellectSlot.SetActive(true);
                    }
                    break;
                
            }
        }
    }

    /// <summary>
    /// Needs a selection and an inactive in-game touch blocker. It clears the round counter and
    /// sets StageProgress.reset before the blackout transition, then hides the popup and sets
    /// TurretAI.BattleOn, which TurretAI clears again when it is disabled.
    /// </summary>
    public void BattleStart()
    {

        if (Sellect == true && Manager.Instance.TouchBlock_Ingame.activeSelf == false)
        {
            StageProgress.reset = true;
            Manager.Instance.RoundNumber = 0;
            Manager.Instance.BlackOutToBattleMode();
            BattlePopup.SetActive(false);
            TurretAI.BattleOn = true;
        }
    }

    #endregion

    private void OnEnable()
    {
        FirstCal();
    }

    /// <summary>
    /// Only the Bronze_3 button does this, so disabling it clears all highlights and the shared
    /// flag once for every button. After it is enabled again, a tier must be clicked again before
    /// BattleStart will act.
    /// </summary>
    private void OnDisable()
    {
        if (this.gameObject.name == "UI_Tier_Bronze_3")
        {
            SellectSlot.SetActive(false);
            HDSellect();
        }
    }
}
