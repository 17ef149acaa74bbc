/*
 * Runs one enemy in a five-slot round sequence. StateUpdate loads Hp, At and Df and scales them by
 * slot, and NextEnemyLordOut wakes whichever slot matches Manager.Instance.RoundNumber. The enemy
 * then chases the player until its trigger touches the player's collider. Damaged, the item hits,
 * bleeding and Serrated_Dirk_Damaged all lower Hp, clamp it at zero, report it to Hp_Bar through
 * SendMessage and call ToDie on zero. ToDie advances RoundNumber so the next slot can be woken,
 * and pays exp and gold. Floating numbers reuse a pool of TextMesh children, and hit and coin
 * effects are Spine animations moved onto the enemy and parked back afterwards.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enemy behaviour for one of five fixed slots named Enemy1 to Enemy5; Enemy5 is scaled up and
/// gives triple exp and a tripled gold bonus.
/// </summary>
public class EnemyAI : MonoBehaviour {

    /// <summary>
    /// Static, so every EnemyAI instance shares it; ToDie sets it when item 17 is in any slot, and
    /// nothing in this class clears it.
    /// </summary>
    public static bool Serrated_Dirk_bool = false;
    public GameObject Player;
    public GameObject TextSet;
    /// <summary>
    /// Local position recorded in Awake; StateUpdate puts the enemy back here before each fight.
    /// </summary>
    Vector3 FirstPos;
    /// <summary>
    /// Chasing keeps moving only while this is true; NextEnemyLordOut and OnEnable set it and ToDie
    /// clears it.
    /// </summary>
    bool fightState;
    /// <summary>
    /// Pool of floating-number texts taken from TextSet's children; an inactive entry counts as
    /// free.
    /// </summary>
    TextMesh[] D_Display;
    public GameObject Hp_Bar;
    public bool InRange;
    public long Hp;
    public long At;
    public long Df;
    public GameObject PassiveGO;
    SkeletonAnimation Sa;
    int monsterSkincolor;
    int tier;
    public bool alive = true;
    /// <summary>
    /// One-shot flag from DeffenceIgnore: the next Damaged call skips Df entirely and then clears
    /// it.
    /// </summary>
    bool DeffecnIN;
    public bool blooding_ = false;
    /// <summary>
    /// Keeps a second Blooding chain from starting while one runs; ToDie resets it so the next
    /// fight can bleed again.
    /// </summary>
    bool alreadyblooding_ = false;
    public GameObject Black_Cleaver;
    public GameObject State_Wardens_mail;
    public GameObject stack5;
    public ParticleSystem ps;
    public Image Serrated_Dirk;
    public GameObject SkillImageGO;
    public Image SkillImageE;
    public Image SkillOutlineImageE;
    /// <summary>
    /// Length of the E debuff in seconds; fill ratios are ti_e divided by this.
    /// </summary>
    float SkillTime = 5f;
    /// <summary>
    /// RoundNumber at the moment Skill_E_Debuff fired; the debuff coroutines end as soon as the
    /// round differs.
    /// </summary>
    int preNum;
    /// <summary>
    /// Elapsed debuff time, shared by both debuff coroutines and reset to 0 whenever the debuff
    /// ends.
    /// </summary>
    float ti_e = 0f;
    
    /// <summary>
    /// Values 1 to 5 pick a skin by name; any other value leaves the current skin.
    /// </summary>
    public void MonsterSkinSet(int x) {
        switch(x) {
            case 1:
                Sa.Skeleton.SetSkin("Blue");
                break;
            case 2:
                Sa.Skeleton.SetSkin("Red");
                break;
            case 3:
                Sa.Skeleton.SetSkin("Yellow");
                break;
            case 4:
                Sa.Skeleton.SetSkin("Puple");
                break;
            case 5:
                Sa.Skeleton.SetSkin("Green");
                break;
        }
    }
    /// <summary>
    /// RoundNumber 0 to 4 maps to Enemy1 to Enemy5, so only the matching slot starts fighting. Hp
    /// must already hold its StateUpdate value, because MaxHpUpdate sends Hp as it stands.
    /// </summary>
    public void NextEnemyLordOut() {
        switch (Manager.Instance.RoundNumber) {
            case 0:
                if (this.gameObject.name == "Enemy1") {
                    fightState = true;
                    MaxHpUpdate();
                    this.gameObject.SendMessage("RunMotion");
                }
                break;
            case 1:
                if (this.gameObject.name == "Enemy2") {
                    fightState = true;
                    MaxHpUpdate();
                    this.gameObject.SendMessage("RunMotion");
                }
                break;
            case 2:
                if (this.gameObject.name == "Enemy3") {
                    fightState = true;
                    MaxHpUpdate();
                    this.gameObject.SendMessage("RunMotion");
                }
                break;
            case 3:
                if (this.gameObject.name == "Enemy4") {
                    fightState = true;
                    MaxHpUpdate();
                    this.gameObject.SendMessage("RunMotion");
                }
                break;
            case 4:
                if (this.gameObject.name == "Enemy5") {
                    fightState = true;
                    MaxHpUpdate();
                    this.gameObject.SendMessage("RunMotion");
                }
                break;
        }
    }
    SkeletonAnimation BEA;
    SkeletonAnimation SEA;
    SkeletonAnimation CEA1;
    SkeletonAnimation CEA2;
    public GameObject BloodEffect_Ani;
    public GameObject SparkEffect_Ani;
    public GameObject CoinEffect_Ani;
    Vector3 FirstPos_BloodEffect;
    Vector3 FirstPos_SparkEffect;
    Vector3 FirstPos_CoinEffect;

    /// <summary>
    /// Needs BloodEffect_Ani and SparkEffect_Ani with a Spine child at index 0, CoinEffect_Ani with
    /// children 0 and 1, and a Spine child 0 on this object. The effects' starting positions are
    /// stored so each animation can return its effect there.
    /// </summary>
    void Awake() {
        BEA = BloodEffect_Ani.transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>();
        SEA = SparkEffect_Ani.transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>();
        CEA1 = CoinEffect_Ani.transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>();
        CEA2 = CoinEffect_Ani.transform.GetChild(1).gameObject.GetComponent<SkeletonAnimation>();
        Sa = transform.GetChild(0).gameObject.GetComponent<SkeletonAnimation>();
        FirstPos_BloodEffect = BloodEffect_Ani.transform.position;
        FirstPos_SparkEffect = SparkEffect_Ani.transform.position;
        FirstPos_CoinEffect = CoinEffect_Ani.transform.position;
        FirstPos = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
        D_Display = TextSet.gameObject.transform.GetComponentsInChildren<TextMesh>();
    }
    /// <summary>
    /// Deals 10% of this enemy's own At back to itself, truncated, e.g. At 95 gives 9.
    /// </summary>
    public void ThornmailDamaged() {
        Hp -= (long)(At * 0.1f);
        Damaged_DisplayToThornmail((long)(At * 0.1f));
        if (Hp <= 0) {
            Hp = 0;
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
            ToDie();
        }
        else {
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
        }
    }
    /// <summary>
    /// Deals 10% of DataController.Instance.Power once, then once more each second by starting a
    /// fresh copy while InRange is still true. Each OnTriggerEnter with item 7 equipped starts its
    /// own chain.
    /// </summary>
    private IEnumerator co_sunfirecap() {
        Hp -= (long)(DataController.Instance.Power * 0.1f);
        Damaged_DisplayToSunfire((long)(DataController.Instance.Power * 0.1f));
        if (Hp <= 0) {
            Hp = 0;
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
            ToDie();
        }
        else {
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
        }
        yield return new WaitForSeconds(1f);
        if (InRange) {
            StartCoroutine(co_sunfirecap());
        }
        else {
            yield break;
        }
    }

    /// <summary>
    /// Only reacts while the player is alive. Item ids are read from the three PlayerPrefs item
    /// slots: 8 sends Thornmail and 7 starts co_sunfirecap.
    /// </summary>
    void OnTriggerEnter(Collider col) {
        if (col.tag == "PlayerCol" && col.gameObject.GetComponentInParent<PlayerAI>().Alive) {
            InRange = true;
            this.gameObject.SendMessage("AttackMotion");
            if (PlayerPrefs.GetInt("Item_Slot_1") == 8 || PlayerPrefs.GetInt("Item_Slot_2") == 8
                || PlayerPrefs.GetInt("Item_Slot_3") == 8) {
                SendMessage("Thornmail");
            }
            if (PlayerPrefs.GetInt("Item_Slot_1") == 7 || PlayerPrefs.GetInt("Item_Slot_2") == 7 ||
                PlayerPrefs.GetInt("Item_Slot_3") == 7) {
                if (InRange) {
                    // Stage 0 to 49 gives tier 1, and 50 to 99 gives tier 2.
                    tier = Manager.Instance.Stage / 50 + 1;
                }
                StartCoroutine(co_sunfirecap());
            }
        }
    }
    /// <summary>
    /// When contact ends, the enemy resumes chasing and its run animation.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (col.tag == "PlayerCol") {
            InRange = false;
            StartCoroutine(Chasing(Player));
            this.gameObject.SendMessage("RunMotion");
        }
    }

    /// <summary>
    /// Makes the next Damaged call ignore Df; see DeffecnIN.
    /// </summary>
    public void DeffenceIgnore() {
        DeffecnIN = true;
    }
    

    /// <summary>
    /// Ticks once a second while blooding_ and alive hold. Each tick deals
    /// Passive_Blooding.passiveStack times the bleed damage saved in PlayerPrefs. ToDie or
    /// OnDisable clearing a flag stops the chain at its next check.
    /// </summary>
    private IEnumerator Blooding() {
        if (blooding_ && alive) {
            // The saved float is truncated before multiplying, e.g. 3 stacks with 2.7 deal 3 × 2 =
            // 6.
            Hp -= Passive_Blooding.passiveStack * (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage");
            Damaged_DisplayToPassive(Passive_Blooding.passiveStack * (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage"));
            if (Hp <= 0) {
                Hp = 0;
                ToDie();
                Hp_Bar.SendMessage("ActiveHPChange", Hp);
            }
            else {
                Hp_Bar.SendMessage("ActiveHPChange", Hp);
            }
        }
        yield return new WaitForSeconds(1f);
        if (blooding_ && alive) {
            StartCoroutine(Blooding());
        }
    }
    /// <summary>
    /// Hits no higher than defence show 0 and change nothing, and do not start bleeding, unless
    /// DeffenceIgnore was set.
    /// </summary>
    public void Damaged(long x) {
        // The gate compares the raw Df even when item 19 lowers the Df used below. A passing hit
        // starts bleeding even if the enemy is already dead, but Hp only changes while alive.
        if (Df < x || DeffecnIN) {
            SparkEffect();
            BloodEffect();
            blooding_ = true;
            if (alreadyblooding_) {
            }
            else {
                StartCoroutine(Blooding());
                alreadyblooding_ = true;
            }
            if (alive) {
                if (!DeffecnIN) {
                    if (PlayerPrefs.GetInt("Item_Slot_1") == 19 || PlayerPrefs.GetInt("Item_Slot_2") == 19 ||
                        PlayerPrefs.GetInt("Item_Slot_3") == 19) {
                        Black_Cleaver.SetActive(true);
                        // With item 19 the Df used is cut by 15 per stage, e.g. Df 200 at stage 10
                        // gives D = 50, so a hit of 300 takes 250. D can go negative, making the
                        // loss larger than the hit.
                        long D = Df - Manager.Instance.Stage * 15;
                        Hp = (Hp - (x - D));
                        Damaged_Display(x - D);
                    }
                    else {
                        Hp = (Hp - (x - Df));
                        Damaged_Display(x - Df);
                    }
                }
                else if (DeffecnIN) {
                    // Full hit with no Df, and the flag is spent so later hits use Df again.
                    Hp = (Hp - x);
                    Damaged_Display(x);
                    DeffecnIN = false;
                }
                if (Hp <= 0) {
                    Hp = 0;
                    Hp_Bar.SendMessage("ActiveHPChange", Hp);
                    ToDie();
                }
                else {
                    Hp_Bar.SendMessage("ActiveHPChange", Hp);
                }
            }
        }
        else if (Df >= x) {
            Damaged_Display(0);
        }
        
    }
    /// <summary>
    /// The 5% cut is truncated, so at Hp under 20 it is 0 and cannot kill.
    /// </summary>
    public void Serrated_Dirk_Damaged() {
        // The display value is read before Hp drops, so it shows the amount taken, e.g. 50 of 1000.
        Damaged_Display((long)(Hp * 0.05f));
        Hp -= (long)(Hp * 0.05f);
        if (Hp <= 0) {
            Hp = 0;
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
            ToDie();
        }
        else {
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
        }
    }


    /// <summary>
    /// Called once Hp reaches 0. It clears item visuals and bleeding state and advances RoundNumber
    /// for the next slot. alive turns false here, so later hits no longer change Hp.
    /// </summary>
    void ToDie() {
        Audio_SFX.Instance.PlaySound("MonsterDead");
        Player.SendMessage("supporter_Item_Targon");
        Black_Cleaver.SetActive(false);
        if (PlayerPrefs.GetInt("Item_Slot_1") == 17 || PlayerPrefs.GetInt("Item_Slot_2") == 17 || PlayerPrefs.GetInt("Item_Slot_3") == 17) {
            Serrated_Dirk_bool = true;
            Serrated_Dirk.enabled = true;
        }
        State_Wardens_mail.SetActive(false);
        stack5.transform.localPosition = new Vector3(0, 0, 0);
        ps.Stop();
        // Static field of PlayerAI, so this clears the player's contact state for the whole game.
        PlayerAI.InRange = false;
        blooding_ = false;
        alreadyblooding_ = false;
        DeadEffect(); //스파인 이펙트
        alive = false;
        Manager.Instance.RoundNumber += 1;
        this.gameObject.SendMessage("DieMotion");
        InRange = false;
        fightState = false;

        if (this.gameObject.name == "Enemy5") {
            // At stage 10 this is 1 + 10 × 0.5 = 6 exp, and Enemy5 gets 18.
            DataController.Instance.nowExp += (long)((1f + PlayerPrefs.GetInt("Stage") * 0.1f * 5) * 3);
        }
        else {
            DataController.Instance.nowExp += (long)(1f + PlayerPrefs.GetInt("Stage") * 0.1f * 5);
        }
        if (this.gameObject.name == "Enemy5") {
            // Only the stage bonus is tripled: at stage 10 Enemy5 gives 500 + 15 = 515 gold and
            // the others 500 + 5 = 505.
            DataController.Instance.AddGold((long)(50 * PlayerPrefs.GetInt("Stage") + PlayerPrefs.GetInt("Stage") * 0.1f * 5 * 3));
        }
        else {
            DataController.Instance.AddGold((long)(50 * PlayerPrefs.GetInt("Stage") + PlayerPrefs.GetInt("Stage") * 0.1f * 5));
        }
    }

    /// <summary>
    /// Uses the first inactive text in the pool; if all are active, the number is not shown.
    /// </summary>
    void Damaged_Display(long x) {
        for (int k = 0; k < D_Display.Length; k++) {
            if (!D_Display[k].gameObject.activeSelf) {
                D_Display[k].gameObject.SetActive(true);
                D_Display[k].gameObject.SendMessage("Display", x);
                D_Display[k].gameObject.SendMessage("ScaleTarget", this.gameObject.transform.localScale.y);
                D_Display[k].gameObject.SendMessage("PositionTarget", this.gameObject.transform.position);
                break;
            }
        }
    }
    /// <summary>
    /// Same pool use as Damaged_Display, but it sends a colour message first; the Sunfire and
    /// Thornmail versions below differ only in that message.
    /// </summary>
    void Damaged_DisplayToPassive(long x) {
        for (int k = 0; k < D_Display.Length; k++) {
            if (!D_Display[k].gameObject.activeSelf) {
                D_Display[k].gameObject.SetActive(true);
                D_Display[k].gameObject.SendMessage("passiveColorActive");
                D_Display[k].gameObject.SendMessage("Display", x);
                D_Display[k].gameObject.SendMessage("ScaleTarget", this.gameObject.transform.localScale.y);
                D_Display[k].gameObject.SendMessage("PositionTarget", this.gameObject.transform.position);
                break;
            }
        }
    }
    void Damaged_DisplayToSunfire(long x) {
        for (int k = 0; k < D_Display.Length; k++) {
            if (!D_Display[k].gameObject.activeSelf) {
                D_Display[k].gameObject.SetActive(true);
                D_Display[k].gameObject.SendMessage("SunfireColorActive");
                D_Display[k].gameObject.SendMessage("Display", x);
                D_Display[k].gameObject.SendMessage("ScaleTarget", this.gameObject.transform.localScale.y);
                D_Display[k].gameObject.SendMessage("PositionTarget", this.gameObject.transform.position);
                break;
            }
        }
    }
    void Damaged_DisplayToThornmail(long x) {
        for (int k = 0; k < D_Display.Length; k++) {
            if (!D_Display[k].gameObject.activeSelf) {
                D_Display[k].gameObject.SetActive(true);
                D_Display[k].gameObject.SendMessage("ThornmailColorActive");
                D_Display[k].gameObject.SendMessage("Display", x);
                D_Display[k].gameObject.SendMessage("ScaleTarget", this.gameObject.transform.localScale.y);
                D_Display[k].gameObject.SendMessage("PositionTarget", this.gameObject.transform.position);
                break;
            }
        }
    }
    /// <summary>
    /// Moves the enemy toward the player along its right axis at one unit per second each frame. It
    /// stops once InRange or fightState is false; GO is not read.
    /// </summary>
    IEnumerator Chasing(GameObject GO) {
        while (!InRange && fightState) {
            if (this.gameObject.transform.localPosition.x - Player.transform.localPosition.x > 0) {
                this.gameObject.transform.Translate(-transform.right * Time.deltaTime);
            }
            else {
                this.gameObject.transform.Translate(transform.right * Time.deltaTime);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Reads x[0], x[1] and x[2] as Hp, At and Df, so the array needs at least three entries.
    /// </summary>
    public void StateUpdate(long[] x) {
        //강화된 능력치.
        Hp = x[0];
        At = x[1];
        Df = x[2];
        alive = true;
        StartCoroutine(Chasing(Player));
        // Enemy1 to Enemy4 scale by 0.7, 0.8, 0.9 and 1.0, e.g. Hp 1000 becomes 800 on Enemy2.
        // Enemy5 is outside this loop.
        for (int k = 0; k < 4; k++) {
            if (this.gameObject.name == "Enemy" + (k + 1)) {
                Hp = (long)(Hp * (k * 0.1f + 0.7f));
                At = (long)(At * (k * 0.1f + 0.7f));
                Df = (long)(Df * (k * 0.1f + 0.7f));
            }
        }
        // Enemy5 keeps the base values scaled up instead, e.g. Hp 1000 becomes 1400, and it gets
        // one random weapon attachment.
        if (this.gameObject.name == "Enemy5") {
            Hp = (long)(Hp * 1.4f);
            At = (long)(At * 1.2f);
            Df = (long)(Df * 1.4f);
            // The integer Range excludes 17, so cases 1 to 16 cover every result.
            switch (UnityEngine.Random.Range(1, 17)) {
                case 1:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Aatrox");
                    break;
                case 2:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Garen");
                    break;
                case 3:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Jax");
                    break;
                case 4:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Kayn");
                    break;
                case 5:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Mordekaiser");
                    break;
                case 6:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Mundo");
                    break;
                case 7:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Nasus");
                    break;
                case 8:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Nautilus");
                    break;
                case 9:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Olaf");
                    break;
                case 10:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Ornn");
                    break;
                case 11:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Pantheon_Spear");
                    break;
                case 12:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Poppy");
                    break;
                case 13:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Sion");
                    break;
                case 14:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Taric");
                    break;
                case 15:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Trundle");
                    break;
                case 16:
                    Sa.Skeleton.SetAttachment("Weapon", "Weapon/Weapon_Wukong");
                    break;
            }
        }
        this.gameObject.transform.localPosition = FirstPos;
        SendMessage("RunMotion");
        InRange = false;
    }
    /// <summary>
    /// Passes the current Hp to the bar's NewHpSet handler.
    /// </summary>
    public void MaxHpUpdate() {
        Hp_Bar.SendMessage("NewHpSet", Hp);
    }
    /// <summary>
    /// Sends the current At, including any scaling, to the player's Damaged handler.
    /// </summary>
    public void AttackEvent() {
        Player.SendMessage("Damaged", At);
    }

    /// <summary>
    /// Chasing runs to its first check inside StartCoroutine, before fightState is set on the next
    /// line.
    /// </summary>
    private void OnEnable() {
        alive = true;
        StartCoroutine(Chasing(Player));
        fightState = true;
    }
    /// <summary>
    /// Clearing alive lets a running Blooding chain stop at its next tick.
    /// </summary>
    private void OnDisable() {
        alive = false;
    }
    
    /// <summary>
    /// Df drops by the saved percentage, e.g. Df 200 with "25" becomes 200 − 2 × 25 = 150. The
    /// pre-debuff Df goes to the coroutine so it can be restored later.
    /// </summary>
    public void Skill_E_Debuff() {
        preNum = Manager.Instance.RoundNumber;
        SkillImageGO.SetActive(true);
        long originalDf = Df;
        Df = (long)(Df - ((Df * 0.01f) * float.Parse(PlayerPrefs.GetString("SkillUpgrader_E_currentSDamage"))));
        StartCoroutine(co_Skill_E_Debuff(originalDf));
        StartCoroutine(co_Skill_E_Debuff_OutLine());
    }
    /// <summary>
    /// Every 0.2 s it adds 0.2 to ti_e and fills SkillImageE to ti_e / 5. Once ti_e passes 5, or
    /// the round changes, it restores originalDf, hides the icon and resets ti_e.
    /// </summary>
    IEnumerator co_Skill_E_Debuff(long originalDf) {
        if (preNum == Manager.Instance.RoundNumber) {
            ti_e += 0.2f;
            float fillRatio = ti_e / SkillTime;
            SkillImageE.fillAmount = fillRatio;
            if (ti_e > SkillTime) {
                ti_e = 0;
                Df = originalDf;
                SkillImageGO.SetActive(false);
                yield break;
            }
        }
        else {
            if (ti_e > SkillTime) {
                ti_e = 0;
                Df = originalDf;
                SkillImageGO.SetActive(false);
                yield break;
            }
        }
        yield return new WaitForSeconds(0.2f);
        if (preNum == Manager.Instance.RoundNumber) {
            StartCoroutine(co_Skill_E_Debuff(originalDf));
        }
        else {
            ti_e = 0;
            Df = originalDf;
            SkillImageGO.SetActive(false);
            yield break;
        }
    }
    /// <summary>
    /// Copies the same ti_e / 5 ratio to the outline image every 0.2 s until the round changes.
    /// </summary>
    IEnumerator co_Skill_E_Debuff_OutLine() {
        if (preNum == Manager.Instance.RoundNumber) {
            float fillRatio = ti_e / SkillTime;
            SkillOutlineImageE.fillAmount = fillRatio;
        }
        yield return new WaitForSeconds(0.2f);
        if (preNum == Manager.Instance.RoundNumber) {
            StartCoroutine(co_Skill_E_Debuff_OutLine());
        }
    }

    /// <summary>
    /// Enemy5 plays the two-coin version and every other slot plays the single coin.
    /// </summary>
    private void DeadEffect() {
        if (this.gameObject.name != "Enemy5") {
            StopCoroutine(AnimationCoinEffect());
            StartCoroutine(AnimationCoinEffect());
        }else if (this.gameObject.name == "Enemy5") {
            StopCoroutine(AnimationCoinEffect2());
            StartCoroutine(AnimationCoinEffect2());
        }
    }

    /// <summary>
    /// Holds the running blood coroutine so a new hit can stop it before the effect restarts.
    /// </summary>
    IEnumerator bloodEffect;
    private void BloodEffect() {
        if (bloodEffect != null) StopCoroutine(bloodEffect);
        bloodEffect = AnimationBloodEffect();
        StartCoroutine(bloodEffect); //스파인 Play
    }
    
    public void SparkEffect() {
        StartCoroutine(AnimationSparkEffect()); //스파인 Play
    }
    
    /// <summary>
    /// rd is 1 or 2 and picks Blood1 or Blood2; the effect returns home when the track completes.
    /// </summary>
    IEnumerator AnimationBloodEffect() {
        int rd = UnityEngine.Random.Range(1, 3);            
        if (rd == 1) {
            BloodEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0.4f, 0.4f);
        }
        else {
            BloodEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0.4f, 0.4f);
        }
        TrackEntry track;
        if (rd == 1) {
            track = BEA.state.SetAnimation(0, "Blood1", false);
        }
        else {
            track = BEA.state.SetAnimation(0, "Blood2", false);
        }
        yield return new WaitForSpineAnimationComplete(track);
        BloodEffect_Ani.transform.position = FirstPos_BloodEffect;
    }
    /// <summary>
    /// Places the spark within 0.1 of the enemy with a random rotation about the forward axis, then
    /// parks it once the animation ends.
    /// </summary>
    IEnumerator AnimationSparkEffect() {
        TrackEntry track = SEA.state.SetAnimation(0, "WeaponSpark", false);
        SparkEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));
        SparkEffect_Ani.transform.rotation = Quaternion.AngleAxis(UnityEngine.Random.Range(-20f, -80f), Vector3.forward);
        yield return new WaitForSpineAnimationComplete(track);
        SparkEffect_Ani.transform.position = FirstPos_SparkEffect;
    }
    /// <summary>
    /// Moves the coin effect 0.5 above the enemy and plays CEA1 once. rd 1 also flips CEA1's
    /// skeleton on x.
    /// </summary>
    IEnumerator AnimationCoinEffect() {
        int rd = UnityEngine.Random.Range(1, 3);
        if (rd == 1) {
            CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0, 0.5f);
            CEA1.Skeleton.FlipX = true;
        }
        else {
            CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0, 0.5f);
        }
        TrackEntry track;
        if (rd == 1) {
            track = CEA1.state.SetAnimation(0, "animation", false);
        }
        else {
            track = CEA1.state.SetAnimation(0, "animation", false);
        }
        yield return new WaitForSpineAnimationComplete(track);
        CoinEffect_Ani.transform.position = FirstPos_CoinEffect;
        
    }
    /// <summary>
    /// Both position writes happen before any yield, so the coin effect sits at the second offset
    /// while both tracks play. It goes home only after both finish.
    /// </summary>
    IEnumerator AnimationCoinEffect2() {
        CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0, 0.5f);
        CEA1.Skeleton.FlipX = true;
        TrackEntry track1 = CEA1.state.SetAnimation(0, "animation", false);
        CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0.4f, 0.5f);
        // The second coin plays on CEA2's own track, queued with a 0.2 second delay.
        TrackEntry track2 = CEA2.state.AddAnimation(0, "animation", false, 0.2f);
        yield return new WaitForSpineAnimationComplete(track1);
        yield return new WaitForSpineAnimationComplete(track2);
        CoinEffect_Ani.transform.position = FirstPos_CoinEffect;
    }



}
