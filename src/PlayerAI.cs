/*
 * Controls the player hero in a Unity battle: it walks the hero toward a chase target, switches to
 * attacking when its trigger touches a live enemy or turret, and applies outgoing hits, incoming
 * damage, death and the round reset. Animation and action are driven by SendMessage calls such as
 * "RunMotion" and "AttackMotion" to other components on the same GameObject. Most transitions wait
 * for the static SpineAnimation_Player.AttackUsing flag to drop first, so a swing already playing
 * is never cut short. Item effects are chosen by reading item ids from the PlayerPrefs keys
 * Item_Slot_1 to Item_Slot_3. Those ids feed on-hit heals, a charge-based bonus hit and two
 * mutually exclusive damage barriers that share nowBarrier and DataController.Instance.Barrier.
 * Several timers are self-restarting coroutines that tick every 0.2 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

public class PlayerAI : MonoBehaviour
{
    /// <summary>
    /// Static, so State and PreState are shared by every PlayerAI instance rather than held per
    /// hero.
    /// </summary>
    public static Char_State State = new Char_State();
    public static Char_State PreState = new Char_State();
    
    /// <summary>
    /// Cleared by Damaged when HP reaches zero and set again by RoundReset and RoundResetToTurret;
    /// the Chasing loop and CoEnemyChasingTarget both wait on it.
    /// </summary>
    public bool Alive = true;
    /// <summary>
    /// Cooldown length used by co_SorariBarrierCool, which adds 0.2 per 0.2-second wait, so the
    /// cooldown lasts roughly 20 seconds.
    /// </summary>
    float Solari_ItemCool = 20;
    /// <summary>
    /// Cooldown length for co_SterakBarrierCool, counted the same way as the Solari cooldown (about
    /// 20 seconds).
    /// </summary>
    float Sterak_ItemCool = 20;
    /// <summary>
    /// Seconds per charge in co_blue: ti_b must pass 3, so a charge is gained about every 3
    /// seconds.
    /// </summary>
    float blue_ItemCool = 3;

    #region Styles

    /// <summary>
    /// Static speed read by Chasing; FirstTime_ sets it from DataController.Move, and
    /// Dead_Mans_Plate may overwrite it.
    /// </summary>
    public static float MoveSpeed;

    /// <summary>
    /// Hero local position captured in Awake; both round resets move the hero back here.
    /// </summary>
    Vector3 FirstPos;


    /// <summary>
    /// Scale of FrontAttackBox, not of the hero; SkillW widens the box, and SetfalseAttackBox
    /// restores this scale.
    /// </summary>
    Vector3 FirstScale;

    /// <summary>
    /// Pool of floating damage texts under TextSet; the display methods reuse the first inactive
    /// entry.
    /// </summary>
    TextMesh[] D_Display;

    //Chasing Target
    #endregion
    private GameObject EnemyChasingTarget_ = null;
    public GameObject Turret;
    public GameObject Hp_Bar;
    public GameObject TextSet;
    /// <summary>
    /// The setter stores the new target at once, so the getter returns it immediately, while the
    /// coroutine it starts delays the actual chase until the attack animation ends and the hero is
    /// alive.
    /// </summary>
    public GameObject EnemyChasingTarget
    {
        get => EnemyChasingTarget_;
        set
        {
            StartCoroutine(CoEnemyChasingTarget(value));
            EnemyChasingTarget_ = value;
        }
    }

    /// <summary>
    /// Only when item 4 is in any slot: MoveSpeed becomes 2.2 plus twice Char_Move_currentCValue,
    /// e.g. 0.5 gives 3.2. Otherwise the speed is left unchanged.
    /// </summary>
    public void Dead_Mans_Plate()
    {
        if (PlayerPrefs.GetInt("Item_Slot_1") == 4 || PlayerPrefs.GetInt("Item_Slot_2") == 4 || PlayerPrefs.GetInt("Item_Slot_3") == 4)
        {
            MoveSpeed = 2.2f + 2f * PlayerPrefs.GetFloat("Char_Move_currentCValue");
        }
    }
    /// <summary>
    /// Goes through the property, so the chase toward the turret restarts rather than only swapping
    /// the field.
    /// </summary>
    public void EMT()
    {
        EnemyChasingTarget = Turret;
    }

    /// <summary>
    /// Waiting for AttackUsing first keeps a swing in progress from being replaced by the run
    /// animation. InRange is cleared before Chasing starts, because the loop exits at once if
    /// InRange is still true.
    /// </summary>
    IEnumerator CoEnemyChasingTarget(GameObject x)
    {
        yield return new WaitUntil(() => SpineAnimation_Player.AttackUsing == false);
        yield return new WaitUntil(() => (Alive == true));
        EnemyChasingTarget_ = x;
        InRange = false;
        StartCoroutine(Chasing());
        this.gameObject.SendMessage("RunMotion");
    }

    //Chasing Target
    #region Col
    public static bool InRange = false;
    /// <summary>
    /// Hit box placed in front of the hero for skills; AttackEventSkill shows it for 0.3 s and
    /// sends it "SkillActive" with {skill code, damage}.
    /// </summary>
    public GameObject FrontAttackBox;
    /// <summary>
    /// Local position of FrontAttackBox captured in Awake so SetfalseAttackBox can return the box
    /// after a skill moves it.
    /// </summary>
    Vector3 FirstPosfa;

    /// <summary>
    /// Hit effect moved onto the hero while BulletAni plays "TurretHited", then returned to local
    /// origin by co_Bullet.
    /// </summary>
    public GameObject Bullet;
    public SkeletonAnimation BulletAni;

    #region items

    /// <summary>
    /// Receives "Stackup" and "PassiveActive" after each landed basic hit, and "changeforSkillR" on
    /// death.
    /// </summary>
    public GameObject passiveBlood;
    /// <summary>
    /// Whether this image is enabled acts as the flag for a pending bonus on the next basic hit;
    /// AttackEvent disables it when the bonus is spent.
    /// </summary>
    public Image Dead_Mans_PlateGo;

    /// <summary>
    /// Hidden together with clearing SkillSet.SheenPassiveUseAble when that bonus is spent in
    /// AttackEvent.
    /// </summary>
    public Image Sheen;

    /// <summary>
    /// Speed ramp for Chasing, from 0 up to a clamped 1.
    /// </summary>
    float acc;
    /// <summary>
    /// 1 while a Chasing loop runs and 0 otherwise.
    /// </summary>
    int chasingGuard;


    /// <summary>
    /// Hidden when AttackEvent consumes EnemyAI.Serrated_Dirk_bool.
    /// </summary>
    public Image Serrated_Dirk;

    /// <summary>
    /// Solari barrier UI: shown while the barrier holds, with the slider and text tracking
    /// nowBarrier.
    /// </summary>
    public GameObject DariusBarrier85L_Solari;
    public Slider IM_DariusBarrier85L_Solari;
    public Text BarrierValueL_Solari;

    /// <summary>
    /// Sterak barrier UI has two variants: H is used while HP is at least 25% of max, and L below
    /// that.
    /// </summary>
    public GameObject DariusBarrier85H_Sterak;
    public Slider IM_DariusBarrier85H_Sterak;
    public GameObject DariusBarrier85L_Sterak;
    public Slider IM_DariusBarrier85L_Sterak;
    public Text BarrierValueH_Sterak;
    public Text BarrierValueL_Sterak;

    public GameObject Player_State_solari; //보호막 생길떄 캐릭터 우측 상단 뱀갯
    public GameObject Player_State_Sterak; //보호막 생길떄 캐릭터 우측 상단 뱀갯

    /// <summary>
    /// Shield points left in whichever barrier is up. DataController.Instance.Barrier holds that
    /// barrier's full size, and their ratio drives the sliders.
    /// </summary>
    long nowBarrier;

    /// <summary>
    /// True while the matching barrier is on cooldown; set when the barrier breaks or is reset, and
    /// cleared by its cooldown coroutine.
    /// </summary>
    bool SterakCool = false;
    bool SolariCool = false;

    /// <summary>
    /// True while a Sterak damage window is open or armed. Damaged opens one only when this is
    /// false; it is cleared by the 5-second timeout or by the end of the Sterak cooldown.
    /// </summary>
    bool sterack30down_Act = false;
    /// <summary>
    /// Elapsed seconds in the Sterak damage window, in 0.2 steps.
    /// </summary>
    float ti;

    /// <summary>
    /// Which barrier is up. Damaged only raises one when the other is false, and HP loss is skipped
    /// while either is true.
    /// </summary>
    bool sterakisOn;
    bool solariisOn;
    /// <summary>
    /// HP lost since the Sterak window opened; the barrier arms once this exceeds
    /// sterakTargetDamage (30% of max HP).
    /// </summary>
    long withdrawDamage;
    long sterakTargetDamage;
    /// <summary>
    /// HP just before the last unshielded hit; Damaged uses it to add that hit's loss to
    /// withdrawDamage.
    /// </summary>
    long preNowHP;
    /// <summary>
    /// Set when a barrier breaks or is reset, so that Damaged call (or the next one after a reset)
    /// deducts no HP; cleared right after the HP step.
    /// </summary>
    bool breakbarrier;

    //solari 파괴 계수 이미지 변경
    float ti_r;
    /// <summary>
    /// Cooldown fill driven by ti_r; also serves as the Solari cooldown indicator, hidden when the
    /// cooldown ends.
    /// </summary>
    public Image Solari_CoolImage;
    public Image Solari_OutlineImage;

    //sterak 가중치 기능 유지 시간 파괴 이미지 변경
    float ti_s;
    /// <summary>
    /// Sterak counterparts of the Solari cooldown images, driven by ti_s.
    /// </summary>
    public Image Sterak_CoolImage;
    public Image Sterak_OutlineImage;


    /// <summary>
    /// Sent "FirstReset" at the start of RoundReset.
    /// </summary>
    public GameObject stagestep;
    /// <summary>
    /// Charges for the bonus hit, from 0 to 3; co_blue adds them and BlueStackHit spends them.
    /// </summary>
    int bluestack;
    /// <summary>
    /// True between ACC_blueActive(1) and ACC_blueActive(2); co_blue stops once it sees false.
    /// </summary>
    bool bluecheck = false;
    float ti_b;
    public Image bule_Backimage;
    public Image blue_CoolImage;
    public Image blue_OutlineImage;
    public Text blue_Text;

    /// <summary>
    /// Keeps ACC_blueActive from starting a second co_blue pair while one is still running; co_blue
    /// clears it when it stops.
    /// </summary>
    bool alreadyco = false;
    #endregion

    /// <summary>
    /// Captures the starting transforms before anything can move them, and builds the damage-text
    /// pool once.
    /// </summary>
    private void Awake()
    {
        FirstPosfa = FrontAttackBox.transform.localPosition;
        FirstScale = FrontAttackBox.transform.localScale;
        D_Display = TextSet.gameObject.transform.GetComponentsInChildren<TextMesh>();
        FirstPos = this.gameObject.transform.localPosition;
    }

    private void Start()
    {
        // Defers reading DataController by 0.3 seconds instead of doing it in Start.
        Invoke("FirstTime_", 0.3f);
    }

    private void FirstTime_()
    {
        // Pushes the current HP to the bar and takes the base move speed from DataController.
        Hp_Bar.SendMessage("NewHpSet", DataController.Instance.NowHP);
        MoveSpeed = DataController.Instance.Move;
    }

    /// <summary>
    /// For enemies and turrets, InRange is set even when the target is dead; an attack starts only
    /// for a live target. If a swing is still playing, SkillafterAttack waits for it before
    /// deciding.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "EnemyCol")
        {
            InRange = true;
            if (col.GetComponentInParent<EnemyAI>().alive && SpineAnimation_Player.AttackUsing)
                StartCoroutine(SkillafterAttack());
            else if (col.GetComponentInParent<EnemyAI>().alive && !SpineAnimation_Player.AttackUsing)
                this.gameObject.SendMessage("AttackMotion");
        }
        if (col.tag == "Turret")
        {
            InRange = true;
            if (col.GetComponentInParent<TurretAI>().alive && SpineAnimation_Player.AttackUsing)
                StartCoroutine(SkillafterAttack());
            else if (col.GetComponentInParent<TurretAI>().alive && !SpineAnimation_Player.AttackUsing)
                this.gameObject.SendMessage("AttackMotion");
        }
        // Random.Range with ints excludes the upper bound, so rand is 1 to 3 and exactly one hit
        // sound plays. Damage is BattleButton.at, and the projectile is deactivated so it hits
        // only once.
        if (col.tag == "Bullet")
        {
            int rand = UnityEngine.Random.Range(1, 4);
            if (rand == 1)
            {
                Audio_SFX.Instance.PlaySound("TurretHited1");
            }
            else if (rand == 2)
            {
                Audio_SFX.Instance.PlaySound("TurretHited2");
            }
            else if (rand == 3)
            {
                Audio_SFX.Instance.PlaySound("TurretHited3");
            }
            Damaged(BattleButton.at);
            col.gameObject.SetActive(false);
            StartCoroutine(co_Bullet());
        }
    }

    /// <summary>
    /// Places the effect slightly in front of the hero on z, plays the one-shot animation, and
    /// waits for it to complete before returning the effect to local origin.
    /// </summary>
    IEnumerator co_Bullet()
    {
        Bullet.transform.position = this.gameObject.transform.position + new Vector3(0f, 0f, -2f);
        TrackEntry track = BulletAni.state.SetAnimation(0, "TurretHited", false);
        yield return new WaitForSpineAnimationComplete(track);
        Bullet.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// InRange is checked again after the wait because the target may have left the trigger during
    /// the swing; if it has, the hero runs instead.
    /// </summary>
    IEnumerator SkillafterAttack()
    {
        yield return new WaitUntil(() => SpineAnimation_Player.AttackUsing == false);
        if (InRange)
        {
            this.gameObject.SendMessage("AttackMotion");
        }
        else
        {
            StartCoroutine(Chasing());
            this.gameObject.SendMessage("RunMotion");
        }
    }

    /// <summary>
    /// Only "EnemyCol" exits are handled, so leaving a turret's trigger does not restart the chase
    /// from here.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "EnemyCol")
        {
            InRange = false;
            if (!SpineAnimation_Player.AttackUsing)
            {
                StartCoroutine(Chasing());
                this.gameObject.SendMessage("RunMotion");
            }
            else
            {
                StartCoroutine(CoOnTriggerExitToRun());
            }
        }
    }

    /// <summary>
    /// Same check as SkillafterAttack, but it only starts running; it never attacks.
    /// </summary>
    IEnumerator CoOnTriggerExitToRun()
    {
        yield return new WaitUntil(() => SpineAnimation_Player.AttackUsing == false);
        if (!InRange)
        {
            StartCoroutine(Chasing());
            this.gameObject.SendMessage("RunMotion");
        }
    }

    /// <summary>
    /// Throws if EnemyChasingTarget is null or has no child.
    /// </summary>
    public void Shake()
    {
        EnemyChasingTarget.transform.GetChild(0).SendMessage("ShakeThis");
    }

    /// <summary>
    /// True when id is in any of the three item slots.
    /// </summary>
    bool HasItem(int id)
    {
        return PlayerPrefs.GetInt("Item_Slot_1") == id || PlayerPrefs.GetInt("Item_Slot_2") == id || PlayerPrefs.GetInt("Item_Slot_3") == id;
    }

    /// <summary>
    /// Skipped at full HP. Heals baseDamage × rate clamped to max HP, e.g. HP 900/1000, baseDamage
    /// 200, rate 0.1 gives 920. The floating text shows the unclamped amount.
    /// </summary>
    void HealOnHit(float baseDamage, float rate)
    {
        if (DataController.Instance.NowHP != DataController.Instance.HealthPoint)
        {
            DataController.Instance.NowHP = (long)Mathf.Clamp(DataController.Instance.NowHP + (long)(baseDamage * rate), 0f, DataController.Instance.HealthPoint);
            Damaged_DisplayToWarmogs_Armor((long)(baseDamage * rate));
            Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
        }
    }

    /// <summary>
    /// Spends one charge for bonus damage of Power × rate and gold of Stage × goldPerStage; with no
    /// charges it does nothing. For example, Power 1000, rate 0.06 and stage 3 with 50 give 60
    /// damage and 150 gold.
    /// </summary>
    void BlueStackHit(float rate, int goldPerStage)
    {
        if (bluestack > 0)
        {
            bluestack--;
            blue_Text.text = bluestack.ToString();
            EnemyChasingTarget.SendMessage("Damaged", (long)(DataController.Instance.Power * rate));
            DataController.Instance.AddGold(Manager.Instance.Stage * goldPerStage);
        }
    }

    /// <summary>
    /// The heals add up: holding items 11, 13 and 20 heals 20% of baseDamage in total. Only the
    /// first bonus-hit item matched, in the order 23, 24, 29, 30, applies.
    /// </summary>
    void ApplyItemsOnHit(float baseDamage)
    {
        if (HasItem(11))
            HealOnHit(baseDamage, 0.05f);
        if (HasItem(13))
            HealOnHit(baseDamage, 0.05f);
        if (HasItem(20))
            HealOnHit(baseDamage, 0.1f);

        if (HasItem(23))
            BlueStackHit(0.03f, 25);
        else if (HasItem(24))
            BlueStackHit(0.06f, 50);
        else if (HasItem(29))
            BlueStackHit(0.09f, 75);
        else if (HasItem(30))
            BlueStackHit(0.12f, 100);
    }

    /// <summary>
    /// x is the crit flag. Sounds and the Serrated_Dirk consumption happen even when out of range,
    /// but damage, item effects and passive messages need InRange.
    /// </summary>
    public void AttackEvent(bool x)
    {
        int rand = UnityEngine.Random.Range(1, 4);
        if (rand == 1)
        {
            Audio_SFX.Instance.PlaySound("Attack1");
        }
        else if (rand == 2)
        {
            Audio_SFX.Instance.PlaySound("Attack2");
        }
        else if (rand == 3)
        {
            Audio_SFX.Instance.PlaySound("Attack3");
        }
        int swing = UnityEngine.Random.Range(1, 3);
        if (swing == 1)
        {
            Audio_SFX.Instance.PlaySound("AttackSwing1");
        }
        else if (swing == 2)
        {
            Audio_SFX.Instance.PlaySound("AttackSwing2");
        }

        // EnemyAI.Serrated_Dirk_bool is static; clearing it here makes the extra hit fire once.
        if (EnemyAI.Serrated_Dirk_bool)
        {
            EnemyAI.Serrated_Dirk_bool = false;
            Serrated_Dirk.enabled = false;
            EnemyChasingTarget.SendMessage("Serrated_Dirk_Damaged");
        }

        if (x && InRange)
        {
            // Crit damage is Power × (1 + CriticalPower / 100), e.g. Power 100 and CriticalPower
            // 50 give 150. Heals use this value before the bonuses below.
            float critDamage = DataController.Instance.Power + DataController.Instance.Power * DataController.Instance.CriticalPower * 0.01f;
            ApplyItemsOnHit(critDamage);

            Audio_SFX.Instance.PlaySound("AttackCri");
            Audio_Voice.Instance.PlaySound("Attack_Cri");
            long c;
            // Bonuses add 10 × Stage for the plate and 0.25 × Power for Sheen, each spent when
            // used. With crit 150, Power 100, stage 4 and both ready: 150 + 40 + 25 = 215. The
            // same "Item_Deadman" sound plays for any bonus.
            if (Dead_Mans_PlateGo.enabled && !SkillSet.SheenPassiveUseAble)
            {
                Audio_SFX.Instance.PlaySound("Item_Deadman");
                c = (long)(critDamage + 10 * Manager.Instance.Stage);
                Dead_Mans_PlateGo.enabled = false;
            }
            else if (Dead_Mans_PlateGo.enabled && SkillSet.SheenPassiveUseAble)
            {
                Audio_SFX.Instance.PlaySound("Item_Deadman");
                c = (long)(critDamage + 10 * Manager.Instance.Stage + DataController.Instance.Power * 0.25f);
                Dead_Mans_PlateGo.enabled = false;
                Sheen.enabled = false;
                SkillSet.SheenPassiveUseAble = false;
            }
            else if (!Dead_Mans_PlateGo.enabled && SkillSet.SheenPassiveUseAble)
            {
                Audio_SFX.Instance.PlaySound("Item_Deadman");
                c = (long)(critDamage + DataController.Instance.Power * 0.25f);
                Sheen.enabled = false;
                SkillSet.SheenPassiveUseAble = false;
            }
            else
            {
                c = (long)critDamage;
            }
            passiveBlood.SendMessage("Stackup");
            EnemyChasingTarget.SendMessage("Damaged", c);
            EnemyChasingTarget.transform.GetChild(0).SendMessage("ShakeThis");
            passiveBlood.SendMessage("PassiveActive", EnemyChasingTarget);
        }
        else if (!x && InRange)
        {
            // The non-crit branch uses the same bonus rules with Power as the base, e.g. Power 100
            // at stage 4 with both ready: 100 + 40 + 25 = 165.
            ApplyItemsOnHit(DataController.Instance.Power);

            if (Dead_Mans_PlateGo.enabled && !SkillSet.SheenPassiveUseAble)
            {
                EnemyChasingTarget.SendMessage("Damaged", DataController.Instance.Power + 10 * Manager.Instance.Stage);
                Dead_Mans_PlateGo.enabled = false;
            }
            else if (Dead_Mans_PlateGo.enabled && SkillSet.SheenPassiveUseAble)
            {
                EnemyChasingTarget.SendMessage("Damaged", (long)(DataController.Instance.Power + 10 * Manager.Instance.Stage + DataController.Instance.Power * 0.25f));
                Dead_Mans_PlateGo.enabled = false;
                Sheen.enabled = false;
                SkillSet.SheenPassiveUseAble = false;
            }
            else if (!Dead_Mans_PlateGo.enabled && SkillSet.SheenPassiveUseAble)
            {
                EnemyChasingTarget.SendMessage("Damaged", (long)(DataController.Instance.Power + DataController.Instance.Power * 0.25f));
                Sheen.enabled = false;
                SkillSet.SheenPassiveUseAble = false;
            }
            else
            {
                EnemyChasingTarget.SendMessage("Damaged", DataController.Instance.Power);
            }
            passiveBlood.SendMessage("Stackup");
            EnemyChasingTarget.transform.GetChild(0).SendMessage("ShakeThis");
            passiveBlood.SendMessage("PassiveActive", EnemyChasingTarget);
        }
    }

    /// <summary>
    /// x[0] names the skill and x[1] is "True" or "False" for a crit. Each case shows the hit box
    /// 1.5 units ahead and hides it 0.3 s later. The first array element is a skill code: R 1, W 2,
    /// Q 3, E 4. long.Parse throws if the stored damage string is missing or not a number.
    /// </summary>
    public void AttackEventSkill(string[] x)
    {
        switch (x[0])
        {
            case "SkillR":
                FrontAttackBox.SetActive(true);
                FrontAttackBox.transform.localPosition = new Vector3(1.5f, 0f, 0f);
                Invoke("SetfalseAttackBox", 0.3f);
                long rDamage = long.Parse(PlayerPrefs.GetString("SkillUpgrader_R_currentSDamage"));
                // R damage grows 20% per blood stack: 500 with 3 stacks gives 500 + 300 = 800.
                FrontAttackBox.SendMessage("SkillActive", new long[] { 1, rDamage + (long)(rDamage * Passive_Blooding.passiveStack * 0.2f) });
                break;
            case "SkillE":
                FrontAttackBox.SetActive(true);
                FrontAttackBox.transform.localPosition = new Vector3(1.5f, 0f, 0f);
                Invoke("SetfalseAttackBox", 0.3f);
                FrontAttackBox.SendMessage("SkillActive", new long[] { 4, 0 });
                break;
            case "SkillW":
                FrontAttackBox.SetActive(true);
                FrontAttackBox.transform.localPosition = new Vector3(1.5f, 0f, 0f);
                // Only W widens the box; SetfalseAttackBox restores FirstScale.
                FrontAttackBox.transform.localScale = new Vector3(1.5f, 1f, 1f);
                Invoke("SetfalseAttackBox", 0.3f);
                // If x[1] is neither "True" nor "False", the box still appears but no SkillActive
                // is sent.
                if (x[1] == "True")
                {
                    long wDamage = long.Parse(PlayerPrefs.GetString("SkillUpgrader_W_currentSDamage"));
                    // Crit W is wDamage × (1 + CriticalPower / 100), e.g. 400 at 50 gives 600. Q
                    // uses the same rule.
                    FrontAttackBox.SendMessage("SkillActive", new long[] { 2, (long)(wDamage + wDamage * DataController.Instance.CriticalPower * 0.01f) });
                }
                if (x[1] == "False")
                {
                    FrontAttackBox.SendMessage("SkillActive", new long[] { 2, long.Parse(PlayerPrefs.GetString("SkillUpgrader_W_currentSDamage")) });
                }
                break;
            case "SkillQ":
                FrontAttackBox.SetActive(true);
                FrontAttackBox.transform.localPosition = new Vector3(1.5f, 0f, 0f);
                Invoke("SetfalseAttackBox", 0.3f);
                if (x[1] == "True")
                {
                    long qDamage = long.Parse(PlayerPrefs.GetString("SkillUpgrader_Q_currentSDamage"));
                    FrontAttackBox.SendMessage("SkillActive", new long[] { 3, (long)(qDamage + qDamage * DataController.Instance.CriticalPower * 0.01f) });
                }
                if (x[1] == "False")
                {
                    FrontAttackBox.SendMessage("SkillActive", new long[] { 3, long.Parse(PlayerPrefs.GetString("SkillUpgrader_Q_currentSDamage")) });
                }
                break;
        }
    }

    /// <summary>
    /// Invoked 0.3 s after each skill; it restores the box before hiding it, so the next skill
    /// starts from the stored position and scale.
    /// </summary>
    public void SetfalseAttackBox()
    {
        FrontAttackBox.transform.localPosition = FirstPosfa;
        FrontAttackBox.transform.localScale = FirstScale;
        FrontAttackBox.SetActive(false);
    }

    IEnumerator Chasing()
    {
        // chasingGuard lets only one chase loop move the hero at a time; further Chasing
        // calls while one runs return at once.
        if (chasingGuard == 0)
        {
            chasingGuard = 1;
            acc = 0f;
            // The loop also stops when InRange turns true, the hero dies, or a manual skill sets
            // SkillSet.oneSkillUsing.
            while (!InRange && Alive && !SkillSet.oneSkillUsing)
            {
                // acc grows by 2 per second and is clamped to 1, so the hero reaches full speed
                // 0.5 s after starting, e.g. 0.25 s in gives half speed.
                acc = acc + Time.deltaTime * 2f;
                float macc = Mathf.Clamp(acc, 0f, 1f);
                // Moves at 0.8 × MoveSpeed units per second once the ramp is full.
                this.gameObject.transform.Translate(this.transform.right * Time.deltaTime * MoveSpeed * 0.8f * macc, Space.Self);
                yield return null;
            }
            // Released so a later Chasing call can start a new loop.
            chasingGuard = 0;
        }
    }

    public void EndingMoving()
    {
        StartCoroutine(CoEndingMoving());
    }

    /// <summary>
    /// Waits 2 s, starts the blackout, then resets the round only once Manager reports the screen
    /// is covered.
    /// </summary>
    IEnumerator CoEndingMoving()
    {
        yield return new WaitForSeconds(2f);
        Manager.Instance.BlackOutToRoundReset();
        yield return new WaitUntil(() => Manager.Instance.coverToScreen == true);
        RoundReset();
    }

    #region Sterak item 대미지 깎인 누수 획득 기능
    /// <summary>
    /// One 0.2-second tick per call; instead of looping, it starts a fresh copy. Meeting the
    /// threshold arms the barrier (sterakisOn) for the next Damaged call and leaves
    /// sterack30down_Act set until the Sterak cooldown ends. With max HP 1000, more than 300 HP
    /// lost before ti passes 5 arms it.
    /// </summary>
    IEnumerator co_Sterak30down()
    {
        ti = ti + 0.2f;
        if (withdrawDamage > sterakTargetDamage && solariisOn == false)
        {
            sterakisOn = true;
            withdrawDamage = 0;
            sterakTargetDamage = 0;
            ti = 0f;
            Audio_SFX.Instance.PlaySound("Item_Sterak");
            yield break;
        }

        // After about 25 ticks with no success, the window closes and the counters reset, so the
        // next hit opens a new window.
        if (ti > 5f)
        {
            Debug.Log("5초 지남");
            withdrawDamage = 0;
            sterakTargetDamage = 0;
            sterack30down_Act = false;
            ti = 0f;
            yield break;
        }

        yield return new WaitForSeconds(0.2f);
        StartCoroutine(co_Sterak30down());
    }
    #endregion

    #region Warmogs_Armor
    /// <summary>
    /// Skipped at full HP. Heals 0.5% of current HP (not max HP), clamped to max, e.g. 800 gives
    /// 804.
    /// </summary>
    public void Warmogs_ArmorRegen()
    {
        if (DataController.Instance.NowHP != DataController.Instance.HealthPoint)
        {
            DataController.Instance.NowHP = (long)Mathf.Clamp(DataController.Instance.NowHP + (long)(DataController.Instance.NowHP * 0.005f), 0, DataController.Instance.HealthPoint);
            Damaged_DisplayToWarmogs_Armor((long)(DataController.Instance.NowHP * 0.005f));
            Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
        }
    }
    #endregion

    #region Supporter_Item
    /// <summary>
    /// Only the first matching item id (25, 26, 31, 32) applies, healing 2%, 4%, 8% or 10% of
    /// current HP, clamped to max and skipped at full HP.
    /// </summary>
    public void supporter_Item_Targon()
    {
        if (PlayerPrefs.GetInt("Item_Slot_1") == 25 || PlayerPrefs.GetInt("Item_Slot_2") == 25 || PlayerPrefs.GetInt("Item_Slot_3") == 25)
        {
            if (DataController.Instance.NowHP != DataController.Instance.HealthPoint)
            {
                Audio_SFX.Instance.PlaySound("Item_GreenActive");
                DataController.Instance.NowHP = (long)Mathf.Clamp(DataController.Instance.NowHP + (long)(DataController.Instance.NowHP * 0.02f), 0, DataController.Instance.HealthPoint);
                Damaged_DisplayToWarmogs_Armor((long)(DataController.Instance.NowHP * 0.02f));
                Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
            }
        }
        else if (PlayerPrefs.GetInt("Item_Slot_1") == 26 || PlayerPrefs.GetInt("Item_Slot_2") == 26 || PlayerPrefs.GetInt("Item_Slot_3") == 26)
        {
            if (DataController.Instance.NowHP != DataController.Instance.HealthPoint)
            {
                Audio_SFX.Instance.PlaySound("Item_GreenActive");
                DataController.Instance.NowHP = (long)Mathf.Clamp(DataController.Instance.NowHP + (long)(DataController.Instance.NowHP * 0.04f), 0, DataController.Instance.HealthPoint);
                Damaged_DisplayToWarmogs_Armor((long)(DataController.Instance.NowHP * 0.04f));
                Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
            }
        }
        else if (PlayerPrefs.GetInt("Item_Slot_1") == 31 || PlayerPrefs.GetInt("Item_Slot_2") == 31 || PlayerPrefs.GetInt("Item_Slot_3") == 31)
        {
            if (DataController.Instance.NowHP != DataController.Instance.HealthPoint)
            {
                Audio_SFX.Instance.PlaySound("Item_GreenActive");
                DataController.Instance.NowHP = (long)Mathf.Clamp(DataController.Instance.NowHP + (long)(DataController.Instance.NowHP * 0.08f), 0, DataController.Instance.HealthPoint);
                Damaged_DisplayToWarmogs_Armor((long)(DataController.Instance.NowHP * 0.08f));
                Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
            }
        }
        else if (PlayerPrefs.GetInt("Item_Slot_1") == 32 || PlayerPrefs.GetInt("Item_Slot_2") == 32 || PlayerPrefs.GetInt("Item_Slot_3") == 32)
        {
            if (DataController.Instance.NowHP != DataController.Instance.HealthPoint)
            {
                Audio_SFX.Instance.PlaySound("Item_GreenActive");
                DataController.Instance.NowHP = (long)Mathf.Clamp(DataController.Instance.NowHP + (long)(DataController.Instance.NowHP * 0.1f), 0, DataController.Instance.HealthPoint);
                Damaged_DisplayToWarmogs_Armor((long)(DataController.Instance.NowHP * 0.1f));
                Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
            }
        }
    }
    #endregion

    /// <summary>
    /// Damage after defence is x − x × DeffencePer, e.g. 200 with 0.25 gives 150. Sterak is handled
    /// first, then Solari, then plain HP loss, which happens only when no barrier is up and none
    /// broke or was reset.
    /// </summary>
    public void Damaged(long x)
    {
        #region sterack30down
        // The first hit while Sterak is held opens a 5-second window; the barrier itself only
        // rises once co_Sterak30down has set sterakisOn.
        if (PlayerPrefs.GetInt("Item_Slot_1") == 6 || PlayerPrefs.GetInt("Item_Slot_2") == 6 || PlayerPrefs.GetInt("Item_Slot_3") == 6)
        {
            if (sterack30down_Act == false)
            {
                sterack30down_Act = true;
                sterakTargetDamage = (long)(DataController.Instance.HealthPoint * 0.3f);
                StartCoroutine(co_Sterak30down()); //5초안에 만족시켜야 함.
            }
            // Above 25% HP the H bar shows the fraction of barrier left. A new barrier of 75% of
            // max HP is built only when Barrier is empty.
            if (SterakCool == false && sterakisOn == true && solariisOn == false && ((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint) >= 0.25f)
            {
                if (!Sterak_CoolImage.enabled)
                    Sterak_CoolImage.enabled = true;

                if (!DariusBarrier85H_Sterak.activeSelf)
                {
                    DariusBarrier85H_Sterak.SetActive(true);
                    if (DariusBarrier85L_Sterak.activeSelf)
                        DariusBarrier85L_Sterak.SetActive(false);
                }

                if (DataController.Instance.Barrier <= 0)
                {
                    DataController.Instance.Barrier = (long)(DataController.Instance.HealthPoint * 0.75f);
                    nowBarrier = DataController.Instance.Barrier;
                }

                if (nowBarrier > 0)
                {
                    Damaged_Display((long)(x - x * DataController.Instance.DeffencePer));
                    nowBarrier -= (long)(x - x * DataController.Instance.DeffencePer);
                    BarrierValueH_Sterak.text = nowBarrier.ToString();
                    IM_DariusBarrier85H_Sterak.value = (float)nowBarrier / DataController.Instance.Barrier;
                }
                // A barrier broken by this hit absorbs the whole hit, since breakbarrier skips the
                // HP step; both cooldown coroutines then start.
                if (nowBarrier <= 0)
                {
                    withdrawDamage = 0;
                    breakbarrier = true;
                    IM_DariusBarrier85H_Sterak.value = 1;
                    SterakCool = true;
                    Sterak_CoolImage.enabled = true;
                    sterakisOn = false;
                    preNowHP = 0;

                    nowBarrier = 0;
                    DataController.Instance.Barrier = 0;
                    StartCoroutine(co_SterakBarrierCool());
                    StartCoroutine(co_SterakBarrierCool_Outline());
                    DariusBarrier85H_Sterak.SetActive(false);

                    nowBarrier = 0;
                    DataController.Instance.Barrier = 0;
                }
            }
            else if (SterakCool == false && sterakisOn == true && solariisOn == false && ((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint) < 0.25f)
            {
                if (!DariusBarrier85L_Sterak.activeSelf)
                {
                    DariusBarrier85L_Sterak.SetActive(true);
                    if (DariusBarrier85H_Sterak.activeSelf)
                        DariusBarrier85H_Sterak.SetActive(false);
                }

                if (DataController.Instance.Barrier <= 0)
                {
                    DataController.Instance.Barrier = (long)(DataController.Instance.HealthPoint * 0.75f);
                    nowBarrier = DataController.Instance.Barrier;
                }
                Debug.Log(sterakisOn);
                if (nowBarrier > 0)
                {
                    Damaged_Display((long)(x - x * DataController.Instance.DeffencePer));
                    nowBarrier -= (long)(x - x * DataController.Instance.DeffencePer);
                    BarrierValueL_Sterak.text = nowBarrier.ToString();
                    // Below 25% HP the L slider sits between the HP fraction and that fraction
                    // plus 0.75, by the barrier left, e.g. HP 20% with half left gives Lerp(0.2,
                    // 0.95, 0.5) = 0.575.
                    IM_DariusBarrier85L_Sterak.value = Mathf.Lerp((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint, (0.75f + ((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint)), (float)nowBarrier / DataController.Instance.Barrier);
                }
                if (nowBarrier <= 0)
                {
                    gameObject.transform.GetChild(3).GetComponent<BoxCollider>().enabled = false;
                    withdrawDamage = 0;
                    breakbarrier = true;
                    IM_DariusBarrier85L_Sterak.value = 1;
                    SterakCool = true;
                    Sterak_CoolImage.enabled = true;
                    sterakisOn = false;
                    preNowHP = 0;

                    nowBarrier = 0;
                    DataController.Instance.Barrier = 0;
                    StartCoroutine(co_SterakBarrierCool());
                    StartCoroutine(co_SterakBarrierCool_Outline());
                    DariusBarrier85L_Sterak.SetActive(false);

                    nowBarrier = 0;
                    DataController.Instance.Barrier = 0;
                }
            }
        }
        #endregion

        #region Solari
        // Solari (item 5) rises only at 30% HP or less, off cooldown and with no Sterak barrier
        // up. Its barrier is 25% of max HP, shown with the same lerp as the low Sterak bar using
        // 0.25.
        if (PlayerPrefs.GetInt("Item_Slot_1") == 5 || PlayerPrefs.GetInt("Item_Slot_2") == 5 || PlayerPrefs.GetInt("Item_Slot_3") == 5)
        {
            if (SolariCool == false && sterakisOn == false && ((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint) <= 0.3f)
            {
                Audio_SFX.Instance.PlaySound("Item_Solari");
                solariisOn = true;

                if (!Solari_CoolImage.enabled)
                    Solari_CoolImage.enabled = true;

                if (!DariusBarrier85L_Solari.activeSelf)
                {
                    DariusBarrier85L_Solari.SetActive(true);

                }

                if (DataController.Instance.Barrier <= 0)
                {
                    DataController.Instance.Barrier = (long)(DataController.Instance.HealthPoint * 0.25f);
                    nowBarrier = DataController.Instance.Barrier;
                }

                if (nowBarrier > 0)
                {
                    Damaged_Display((long)(x - x * DataController.Instance.DeffencePer));
                    nowBarrier -= (long)(x - x * DataController.Instance.DeffencePer);
                    BarrierValueL_Solari.text = nowBarrier.ToString();
                    IM_DariusBarrier85L_Solari.value = Mathf.Lerp((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint, (0.25f + ((float)DataController.Instance.NowHP / DataController.Instance.HealthPoint)), (float)nowBarrier / DataController.Instance.Barrier);
                }
                if (nowBarrier <= 0)
                {
                    breakbarrier = true;
                    IM_DariusBarrier85L_Solari.value = 1;
                    SolariCool = true;
                    Solari_CoolImage.enabled = true;
                    solariisOn = false;


                    nowBarrier = 0;
                    DataController.Instance.Barrier = 0;
                    StartCoroutine(co_SorariBarrierCool());
                    StartCoroutine(co_SorariBarrierCool_Outline());
                    DariusBarrier85L_Solari.SetActive(false);

                    nowBarrier = 0;
                    DataController.Instance.Barrier = 0;
                }
            }
        }
        #endregion
        //역식 조건문 -> 방어막 형성 하지 않았을 때
        if (sterakisOn == false && solariisOn == false && breakbarrier == false)
        {
            // preNowHP is recorded only here, so only unshielded hits count toward withdrawDamage.
            preNowHP = DataController.Instance.NowHP;
            DataController.Instance.NowHP -= (long)(x - x * DataController.Instance.DeffencePer);
            Damaged_Display((long)(x - x * DataController.Instance.DeffencePer));
            Hp_Bar.SendMessage("ActiveHPChange", DataController.Instance.NowHP);
        }

        // Reset after the HP step so a break skips HP loss for just one call.
        breakbarrier = false;

        #region sterack30down
        if (sterack30down_Act == true && sterakisOn == false && SterakCool == false)
        {
            withdrawDamage = withdrawDamage + (preNowHP - DataController.Instance.NowHP);
            Debug.Log("withdrawDamage : " + withdrawDamage);
        }
        #endregion        
        // Death blocks touch input, stops chasing and attacking, and disables the hero's collider.
        // The enemy is sent "RunMotion" unless its name is "Turret". DarkCloudTimming runs at 2 s
        // and RoundReset at 4 s.
        if (DataController.Instance.NowHP <= 0)
        {
            int rand = UnityEngine.Random.Range(1, 4);
            if(rand == 1)
            {
                Audio_Voice.Instance.PlaySound("DeadSound1");
            }
            else if(rand == 2)
            {
                Audio_Voice.Instance.PlaySound("DeadSound2");
            }
            else if (rand == 3)
            {
                Audio_Voice.Instance.PlaySound("DeadSound3");
            }
            else if (rand == 4)
            {
                Audio_Voice.Instance.PlaySound("DeadSound4");
            }
            passiveBlood.SendMessage("changeforSkillR");
            Manager.Instance.TouchBlock_Ingame.SetActive(true);
            Alive = false;
            InRange = false;
            if ((EnemyChasingTarget).name != "Turret")
                EnemyChasingTarget.SendMessage("RunMotion");
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            this.gameObject.SendMessage("DieMotion");
            Invoke("DarkCloudTimming", 2f);
            Invoke("RoundReset", 4f);
        }
    }

    #region 보호막 리셋
    /// <summary>
    /// Handles both equipped barriers, not only Solari. Each is forced into the broken state with
    /// its cooldown started, whether or not it was up, and breakbarrier makes the next Damaged call
    /// skip HP loss.
    /// </summary>
    public void Solari_Reset()
    {
        if (PlayerPrefs.GetInt("Item_Slot_1") == 5 || PlayerPrefs.GetInt("Item_Slot_2") == 5 || PlayerPrefs.GetInt("Item_Slot_3") == 5)
        {
            breakbarrier = true;

            IM_DariusBarrier85L_Solari.value = 1;
            SolariCool = true;
            Solari_CoolImage.enabled = true;
            solariisOn = false;


            nowBarrier = 0;
            DataController.Instance.Barrier = 0;
            StartCoroutine(co_SorariBarrierCool());
            StartCoroutine(co_SorariBarrierCool_Outline());
            DariusBarrier85L_Solari.SetActive(false);

            nowBarrier = 0;
            DataController.Instance.Barrier = 0;
        }

        if (PlayerPrefs.GetInt("Item_Slot_1") == 6 || PlayerPrefs.GetInt("Item_Slot_2") == 6 || PlayerPrefs.GetInt("Item_Slot_3") == 6)
        {
            gameObject.transform.GetChild(3).GetComponent<BoxCollider>().enabled = false;
            withdrawDamage = 0;
            breakbarrier = true;
            IM_DariusBarrier85L_Sterak.value = 1;
            SterakCool = true;
            Sterak_CoolImage.enabled = true;
            sterakisOn = false;
            preNowHP = 0;

            nowBarrier = 0;
            DataController.Instance.Barrier = 0;
            StartCoroutine(co_SterakBarrierCool());
            StartCoroutine(co_SterakBarrierCool_Outline());
            DariusBarrier85L_Sterak.SetActive(false);

            nowBarrier = 0;
            DataController.Instance.Barrier = 0;
        }
    }
    #endregion

    #region 보호막 쿨타임 및 쿨이미지 변경
    /// <summary>
    /// fillAmount rises from 0 to 1 over the cooldown; when ti_r passes Solari_ItemCool the
    /// cooldown clears, the image hides and ti_r returns to 0 for the next use.
    /// </summary>
    IEnumerator co_SorariBarrierCool()
    {
        ti_r = ti_r + 0.2f;
        var rate = ti_r / Solari_ItemCool;
        Solari_CoolImage.fillAmount = rate;
        if (ti_r > Solari_ItemCool)
        {
            ti_r = 0f;
            SolariCool = false;
            Solari_CoolImage.enabled = false;
            yield break;
        }
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(co_SorariBarrierCool());
    }

    /// <summary>
    /// Reschedules itself every 0.2 s with no exit and only copies ti_r's ratio, so after the
    /// cooldown ends it shows 0 fill.
    /// </summary>
    IEnumerator co_SorariBarrierCool_Outline()
    {
        var rate = ti_r / Solari_ItemCool;
        Solari_OutlineImage.fillAmount = rate;

        yield return new WaitForSeconds(0.2f);
        StartCoroutine(co_SorariBarrierCool_Outline());
    }

    /// <summary>
    /// Also clears sterack30down_Act at the end, which is what lets Damaged open a new damage
    /// window.
    /// </summary>
    IEnumerator co_SterakBarrierCool()
    {
        ti_s = ti_s + 0.2f;
        var rate = ti_s / Sterak_ItemCool;
        Sterak_CoolImage.fillAmount = rate;
        if (ti_s > Sterak_ItemCool)
        {
            ti_s = 0f;
            SterakCool = false;
            Sterak_CoolImage.enabled = false;
            sterack30down_Act = false;
            yield break;
        }
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(co_SterakBarrierCool());
    }

    /// <summary>
    /// Works like the Solari outline coroutine, reading ti_s.
    /// </summary>
    IEnumerator co_SterakBarrierCool_Outline()
    {
        var rate = ti_s / Sterak_ItemCool;
        Sterak_OutlineImage.fillAmount = rate;

        yield return new WaitForSeconds(0.2f);
        StartCoroutine(co_SterakBarrierCool_Outline());
    }

    #endregion


    /// <summary>
    /// Invoked 2 s after death; it starts the blackout and sets RoundNumber back to 0.
    /// </summary>
    private void DarkCloudTimming()
    {
        Manager.Instance.BlackOutToRoundReset();
        Manager.Instance.RoundNumber = 0;
    }

    public void RoundReset()
    {
        stagestep.SendMessage("FirstReset");

        //리스폰 위치 수정
        this.gameObject.transform.localPosition = FirstPos;

        // FinalValueSetting(true) runs only after a death, not after a normal round end.
        if (Alive == false)
            DataController.Instance.FinalValueSetting(true);

        // Chasing is started after InRange is cleared and Alive is set, because it runs to its
        // first loop check at once and would otherwise end there.
        InRange = false;
        this.gameObject.SendMessage("RunMotion");
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        Alive = true;
        StartCoroutine(Chasing());
    }

    /// <summary>
    /// Like RoundReset, but without the stagestep message, and it always calls FinalValueSetting.
    /// </summary>
    public void RoundResetToTurret()
    {
        this.gameObject.transform.localPosition = FirstPos;
        DataController.Instance.FinalValueSetting(true);

        InRange = false;
        this.gameObject.SendMessage("RunMotion");
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        Alive = true;
        StartCoroutine(Chasing());
    }
    #region Set_ACC_SFX
    /// <summary>
    /// Uses the first inactive text; if all are active, the number is not shown.
    /// </summary>
    void Damaged_Display(long x)
    {
        int i = 0;
        for (i = 0; i < D_Display.Length; i++)
        {
            if (!D_Display[i].gameObject.activeSelf)
            {
                D_Display[i].gameObject.SetActive(true);
                D_Display[i].gameObject.SendMessage("Display", x);
                D_Display[i].gameObject.SendMessage("ScaleTarget", this.gameObject.transform.localScale.y);
                D_Display[i].gameObject.SendMessage("PositionTarget", this.gameObject.transform.position);
                break;
            }
        }
    }
    /// <summary>
    /// Same as Damaged_Display, but sends "Warmogs_ArmorColorActive" first, for heals.
    /// </summary>
    void Damaged_DisplayToWarmogs_Armor(long x)
    {
        int i = 0;
        for (i = 0; i < D_Display.Length; i++)
        {
            if (!D_Display[i].gameObject.activeSelf)
            {
                D_Display[i].gameObject.SetActive(true);
                D_Display[i].gameObject.SendMessage("Warmogs_ArmorColorActive");
                D_Display[i].gameObject.SendMessage("Display", x);
                D_Display[i].gameObject.SendMessage("ScaleTarget", this.gameObject.transform.localScale.y);
                D_Display[i].gameObject.SendMessage("PositionTarget", this.gameObject.transform.position);
                break;
            }
        }
    }
    #endregion
    #region Skill_Not_Auto
    /// <summary>
    /// Setting oneSkillUsing ends any Chasing loop on its next frame. The flag is set even when s
    /// matches no case. For R and Q, the voice line (and Q's swing sound) is delayed 0.35 s.
    /// </summary>
    public void SkillAct_NotAuto(string s)
    {
        SkillSet.oneSkillUsing = true;

        switch (s)
        {
            case "SkillButton_R":
                Invoke("SkillRDelay", 0.35f);
                this.gameObject.SendMessage("Skill_R");
                Audio_SFX.Instance.PlaySound("SkillR_Swing");
                break;
            case "SkillButton_E":
                this.gameObject.SendMessage("Skill_E");
                Audio_SFX.Instance.PlaySound("SkillE_Swing");
                break;
            case "SkillButton_W":
                this.gameObject.SendMessage("Skill_W");
                Audio_SFX.Instance.PlaySound("SkillW_Swing");
                break;
            case "SkillButton_Q":
                this.gameObject.SendMessage("Skill_Q");
                Invoke("SkillQDelay", 0.35f);
                break;
        }
    }

    private void SkillRDelay()
    {
        // Range(1, 3) yields 1 or 2, so each R voice line has equal odds.
        int r = UnityEngine.Random.Range(1, 3);
        if (r == 1)
        {
            Audio_Voice.Instance.PlaySound("Skill_R1");
        }
        else if (r == 2)
        {
            Audio_Voice.Instance.PlaySound("Skill_R2");
        }
    }
    private void SkillQDelay()
    {
        int r = UnityEngine.Random.Range(1, 4);
        if(r== 1)
        {
            Audio_Voice.Instance.PlaySound("Skill_Q1");
        }
        else if(r == 2)
        {
            Audio_Voice.Instance.PlaySound("Skill_Q2");
        }
        else if(r == 3)
        {
            Audio_Voice.Instance.PlaySound("Skill_Q3");
        }
        Audio_SFX.Instance.PlaySound("SkillQ_Swing");
    }

    /// <summary>
    /// Unlike the other chase starts, this sends no "RunMotion".
    /// </summary>
    public void ChasingToCol()
    {
        InRange = false;
        StartCoroutine(Chasing());
    }
    #endregion

    #region Blue_Buff
    /// <summary>
    /// Each call is one 0.2 s tick and starts a fresh copy to continue. A charge is added when ti_b
    /// passes 3 (so 0.2 s ticks give about one charge every 3 s), up to 3; while full, it waits for
    /// BlueStackHit to spend one. Once bluecheck is false it resets ti_b and clears alreadyco.
    /// </summary>
    IEnumerator co_blue()
    {
        if (bluestack < 3 && bluecheck == true)
        {
            ti_b = ti_b + 0.2f;
            var rate = ti_b / blue_ItemCool;
            blue_CoolImage.fillAmount = rate;
            if (ti_b > blue_ItemCool)
            {
                if (bluestack < 3)
                {
                    bluestack++;
                    blue_Text.text = bluestack.ToString();
                    ti_b = 0f;
                    StartCoroutine(co_blue());
                    yield break;
                }
                else if (bluestack >= 3)
                {
                    yield return new WaitUntil(() => bluestack < 3);
                    ti_b = 0f;
                    StartCoroutine(co_blue());
                    yield break;
                }
            }
        }
        yield return new WaitForSeconds(0.2f);
        if (bluestack < 3 && bluecheck == true)
        {
            StartCoroutine(co_blue());
            yield break;
        }
        else if (bluecheck == true && bluestack >= 3)
        {
            yield return new WaitUntil(() => bluestack < 3);
            StartCoroutine(co_blue());
            yield break;
        }
        else if (bluecheck == false)
        {
            ti_b = 0f;
            alreadyco = false;
            yield break;
        }

    }

    /// <summary>
    /// Like co_blue it waits while the stacks are full and goes on after; after deactivation it
    /// stops at the final check.
    /// </summary>
    IEnumerator co_blue_ountline()
    {
        if (bluestack < 3 && bluecheck == true)
        {
            // Mirrors co_blue's ti_b progress on the outline image.
            var rate = ti_b / blue_ItemCool;
            blue_OutlineImage.fillAmount = rate;
        }
        else
            yield return new WaitUntil(() => bluestack < 3);
        yield return new WaitForSeconds(0.2f);
        if (bluestack < 3 && bluecheck == true)
        {
            StartCoroutine(co_blue_ountline());
            yield break;
        }
        else if (bluecheck == true)
        {
            yield return new WaitUntil(() => bluestack < 3);
            StartCoroutine(co_blue_ountline());
        }
    }

    /// <summary>
    /// x = 1 activates once; calls while already active are ignored, and the coroutines start only
    /// if none are still running. The sprite comes from the first matching item, in the order 23,
    /// 24, 29, 30. x = 2 empties charges, timer and text, and co_blue stops on its next check.
    /// Other values do nothing.
    /// </summary>
    public void ACC_blueActive(int x)
    {
        if (x == 1)
        {
            if (bluecheck == false)
            {
                bluecheck = true;
                if (alreadyco == false)
                {
                    alreadyco = true;
                    StartCoroutine(co_blue());
                    StartCoroutine(co_blue_ountline());
                }
                if (PlayerPrefs.GetInt("Item_Slot_1") == 23 || PlayerPrefs.GetInt("Item_Slot_2") == 23 || PlayerPrefs.GetInt("Item_Slot_3") == 23)
                {
                    blue_CoolImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Spellthief's_Edge", typeof(Sprite)) as Sprite;
                    bule_Backimage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Spellthief's_Edge", typeof(Sprite)) as Sprite;
                }
                else if (PlayerPrefs.GetInt("Item_Slot_1") == 24 || PlayerPrefs.GetInt("Item_Slot_2") == 24 || PlayerPrefs.GetInt("Item_Slot_3") == 24)
                {
                    blue_CoolImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Frostfang", typeof(Sprite)) as Sprite;
                    bule_Backimage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Frostfang", typeof(Sprite)) as Sprite;
                }
                else if (PlayerPrefs.GetInt("Item_Slot_1") == 29 || PlayerPrefs.GetInt("Item_Slot_2") == 29 || PlayerPrefs.GetInt("Item_Slot_3") == 29)
                {
                    blue_CoolImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Frost", typeof(Sprite)) as Sprite;
                    bule_Backimage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_Frost", typeof(Sprite)) as Sprite;
                }
                else if (PlayerPrefs.GetInt("Item_Slot_1") == 30 || PlayerPrefs.GetInt("Item_Slot_2") == 30 || PlayerPrefs.GetInt("Item_Slot_3") == 30)
                {
                    blue_CoolImage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Watchers", typeof(Sprite)) as Sprite;
                    bule_Backimage.sprite = Resources.Load("Image/UI/Item/Supporter_Item/Eye_of_the_Watchers", typeof(Sprite)) as Sprite;
                }
            }
        }
        else if (x == 2)
        {
            bluecheck = false;
            bluestack = 0;
            ti_b = 0f;
            blue_Text.text = string.Empty;
        }
    }
    #endregion
    #endregion
}
