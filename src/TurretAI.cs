/*
 * Runs the enemy turret in a battle. StateUpdate loads its hp, at and df from BattleButton's
 * statics, and the trigger callbacks start an attack motion when a living player's collider enters
 * range. Incoming hits go through Damaged, which applies defence, item effects and a bleed
 * coroutine that repeats each second, and shows numbers through a pool of TextMesh children. At
 * zero health ToDie may advance the saved "Tier", pays the reward BattleButton chose, plays coin
 * effects, and one second later asks Manager to reset the round. The E skill debuff lowers df for
 * about five seconds, counted in 0.2 second steps, and ends early when the round number changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class TurretAI : MonoBehaviour {

    #region GameObjects
    public GameObject Player;
    public GameObject TextSet;
    public static bool Serrated_Dirk_bool = false;
    /// <summary>
    /// Local position saved in Awake; StateUpdate puts the turret back here each round.
    /// </summary>
    Vector3 FirstPos;
    /// <summary>
    /// Pool of damage labels collected once in Awake. A label is reused only while it is inactive.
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
    /// <summary>
    /// One-shot flag: set by DeffenceIgnore and cleared by the next hit that gets through.
    /// </summary>
    bool DeffecnIN;
    /// <summary>
    /// blooding_ keeps the bleed repeating. alreadyblooding_ stops later hits from starting a
    /// second chain of Blooding coroutines. ToDie and OnEnable reset both.
    /// </summary>
    public bool blooding_;
    bool alreadyblooding_;
    public GameObject Black_Cleaver;
    public GameObject stack5;
    public ParticleSystem ps;
    public UnityEngine.UI.Image Serrated_Dirk;
    public GameObject datacontroller;

    public GameObject turretBullet;
    public SkeletonAnimation Bullet;
    public GameObject turretHited;
    public SkeletonAnimation Hited;

    public static bool BattleOn;
    #endregion

    public bool alive = true;
    public GameObject SkillImageGO;
    public UnityEngine.UI.Image SkillImageE;
    public UnityEngine.UI.Image SkillOutlineImageE;
    /// <summary>
    /// ti_e counts up in 0.2 steps toward SkillTime. preNum holds the round in which the debuff
    /// started, so a round change can end it early.
    /// </summary>
    int preNum;
    float ti_e;
    float SkillTime = 5;

    public GameObject BloodEffect_Ani;
    public GameObject SparkEffect_Ani;
    public GameObject CoinEffect_Ani;
    SkeletonAnimation BEA, SEA, CEA1, CEA2;
    Vector3 FirstPos_BloodEffect;
    Vector3 FirstPos_SparkEffect;
    Vector3 FirstPos_CoinEffect;

    /// <summary>
    /// The effect objects' starting positions are stored so that each effect coroutine can move its
    /// object back there when its animation ends.
    /// </summary>
    private void Awake()
    {
        BEA = BloodEffect_Ani.transform.GetChild(0).GetComponent<SkeletonAnimation>();
        SEA = SparkEffect_Ani.transform.GetChild(0).GetComponent<SkeletonAnimation>();
        CEA1 = CoinEffect_Ani.transform.GetChild(0).GetComponent<SkeletonAnimation>();
        CEA2 = CoinEffect_Ani.transform.GetChild(1).GetComponent<SkeletonAnimation>();

        Sa = this.transform.GetChild(0).GetComponent<SkeletonAnimation>();
        FirstPos_BloodEffect = BloodEffect_Ani.transform.position;
        FirstPos_SparkEffect = SparkEffect_Ani.transform.position;
        FirstPos_CoinEffect = CoinEffect_Ani.transform.position;
        FirstPos = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);         //초기 위치값
        D_Display = TextSet.gameObject.transform.GetComponentsInChildren<TextMesh>();
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "PlayerCol")
        {
            // Only a living player starts the attack. SendMessage calls AttackMotion on any
            // component of this object.
            if (col.gameObject.GetComponentInParent<PlayerAI>().Alive == true)
            {
                InRange = true;
                gameObject.SendMessage("AttackMotion");
            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "PlayerCol")
        {
            // Leaving clears InRange whether or not the player is still alive.
            InRange = false;

        }
    }
    public void DeffenceIgnore()
    {
        DeffecnIN = true;
    }

    /// <summary>
    /// While blooding_ and alive hold, it takes passiveStack times the saved upgrade damage; the
    /// float is truncated to long first. Example: stack 3 and a saved value of 12.7 give 3 × 12 =
    /// 36. It restarts itself after each second instead of looping, and the chain ends once ToDie
    /// or OnDisable clears a flag.
    /// </summary>
    IEnumerator Blooding()
    {
        if (blooding_ && alive )
        {
            Hp = Hp - Passive_Blooding.passiveStack * (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage");
            Damaged_DisplayToPassive(Passive_Blooding.passiveStack * (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage"));
            Hp_Bar.SendMessage("ActiveHPChange", Hp);
            if (Hp <= 0)
            {
                Hp = 0;
                ToDie();
            }
        }
        yield return new WaitForSeconds(1);
        if (blooding_ && alive)
        {
            StartCoroutine(Blooding());
        }
    }

    /// <summary>
    /// Hits at or below defence deal nothing and show a zero, unless DeffenceIgnore was set. A hit
    /// that counts starts bleeding, even when the turret is already dead, because the alive check
    /// only guards the health change.
    /// </summary>
    public void Damaged(long x)
    {
        
        // Example: with Df 500, a hit of 500 shows 0, and a hit of 800 takes 300.
        if (Df < x || DeffecnIN)
        {
            Audio_SFX.Instance.PlaySound("Stone_Hit");

            SparkEffect();
            BloodEffect();

            blooding_ = true;
            if (alreadyblooding_ == false)
            {
                StartCoroutine(Blooding());
                alreadyblooding_ = true;
            }

            if (alive == true)
            {
                if (DeffecnIN == false)
                {
                    // The single bar evaluates all three PlayerPrefs reads, but the result is the
                    // same as with the short-circuit form.
                    if (PlayerPrefs.GetInt("Item_Slot_1") == 19 | PlayerPrefs.GetInt("Item_Slot_2") == 19 | PlayerPrefs.GetInt("Item_Slot_3") == 19)
                    {        //Black_Cleaver

                        Black_Cleaver.SetActive(true);
                        // Defence is lowered by 15 per Manager stage for this hit only, and Df
                        // itself is unchanged. Example: Df 500 at stage 10 gives 350, so a hit of
                        // 800 takes 450. Whether the hit counts at all was decided above against
                        // full Df.
                        long df_a = Df - Manager.Instance.Stage * 15;
                        Hp = Hp - (x - df_a);
                        Damaged_Display(x - df_a);
                    }
                    else
                    {
                        Hp = Hp - (x - Df);

                        Damaged_Display(x - Df);
                    }
                }
                else if (DeffecnIN == true)
                {
                    Hp = Hp - x;

                    Damaged_Display(x);
                    DeffecnIN = false;
                }


                Hp_Bar.SendMessage("ActiveHPChange", Hp);
                // Health is clamped to zero before ToDie, after the bar was sent the value, so later
                // checks never see a negative value.
                if (Hp <= 0)
                {
                    Hp = 0;
                    ToDie();
                }
            }
        }
        else if(Df >= x)
        {
            Damaged_Display(0);
        }

    }
    /// <summary>
    /// Takes 5% of current health, truncated. The display reads 5% before health drops, so it
    /// shows the amount taken: from 10000 it removes and shows 500.
    /// </summary>
    public void Serrated_Dirk_Damaged()
    {
        Damaged_Display((long)(Hp * 0.05f));
        Hp = Hp - (long)(Hp * 0.05f);
        Hp_Bar.SendMessage("ActiveHPChange", Hp);
    }

    /// <summary>
    /// The collider is disabled first, so no further trigger events reach the turret. The saved
    /// tier rises only when the tier just beaten equals it. Example: at saved Tier 4, beating tier
    /// 4 raises it to 5 and sends BattleClear; beating Bronze_3 again leaves it at 4.
    /// </summary>
    void ToDie()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Audio_SFX.Instance.PlaySound("TurretDie");
        if (BattleButton.SellectedTier == PlayerPrefs.GetInt("Tier"))
        {

            PlayerPrefs.SetInt("Tier", PlayerPrefs.GetInt("Tier") + 1);
            datacontroller.SendMessage("BattleClear");
        }
        
        
        Black_Cleaver.SetActive(false);
        // Item 17 in any slot arms EnemyAI's static Serrated_Dirk flag, which the hero reads.
        if (PlayerPrefs.GetInt("Item_Slot_1") == 17 | PlayerPrefs.GetInt("Item_Slot_2") == 17 | PlayerPrefs.GetInt("Item_Slot_3") == 17)
        {
            EnemyAI.Serrated_Dirk_bool = true;
            Serrated_Dirk.enabled = true;
        }
        stack5.transform.localPosition = new Vector3(0, 0, 0);
        ps.Stop();
        PlayerAI.InRange = false;
        blooding_ = false;
        alreadyblooding_ = false;

        DeadEffect();        

        // alive turns false before DieMotion runs, so any later Damaged call skips the health
        // change and any running bleed stops at its next check.
        alive = false;
        Invoke("DelayToTurret", 1);
        gameObject.SendMessage("DieMotion");
        InRange = false;

        // Goods was fixed when the tier was selected, before the saved tier was raised above. A
        // first clear therefore still pays the larger amount, through AddRp.
        if (BattleButton.Goods == false)
        {
            DataController.Instance.AddGold(BattleButton.gold);
            DataController.Instance.AddBp(BattleButton.bp);
        }
        else if (BattleButton.Goods == true)
        {
            DataController.Instance.AddGold(BattleButton.gold);
            DataController.Instance.AddRp(BattleButton.bp);
        }

    }

    /// <summary>
    /// Called through Invoke by name, one second after death, so the coin effects have time to play
    /// before the round reset.
    /// </summary>
    void DelayToTurret()
    {
        Manager.Instance.BlackOutToRoundReset();
    }


    /// <summary>
    /// Uses the first inactive label in the pool. If every label is active, the number is not
    /// shown.
    /// </summary>
    void Damaged_Display(long x)
    {
        for (int a = 0; a < D_Display.Length; a++)
        {
            if (D_Display[a].gameObject.activeSelf == false)
            {
                D_Display[a].gameObject.SetActive(true);
                D_Display[a].gameObject.SendMessage("Display", x);

                D_Display[a].gameObject.SendMessage("ScaleTarget", gameObject.transform.localScale.y);
                D_Display[a].gameObject.SendMessage("PositionTarget", gameObject.transform.position);
                break;
            }
        }
    }
    /// <summary>
    /// Same pool search, but passiveColorActive is sent before Display so that bleed numbers are
    /// coloured differently.
    /// </summary>
    void Damaged_DisplayToPassive(long x)
    {
        for (int a = 0; a < D_Display.Length; a++)
        {
            if (D_Display[a].gameObject.activeSelf == false)
            {
                D_Display[a].gameObject.SetActive(true); 
                D_Display[a].gameObject.SendMessage("passiveColorActive");
                D_Display[a].gameObject.SendMessage("Display", x);

                D_Display[a].gameObject.SendMessage("ScaleTarget", gameObject.transform.localScale.y);
                D_Display[a].gameObject.SendMessage("PositionTarget", gameObject.transform.position);
                break;
            }
        }
    }

    /// <summary>
    /// MaxHpUpdate sends whatever Hp holds at that moment. Calling it right after this makes the
    /// bar's full value equal to the tier's hp.
    /// </summary>
    public void StateUpdate()
    {

        Hp = BattleButton.hp;
        At = BattleButton.at;
        Df = BattleButton.df;
        gameObject.transform.localPosition = FirstPos;
        InRange = false;

    }

    public void MaxHpUpdate()
    {
        Hp_Bar.SendMessage("NewHpSet", Hp);
    }
    /// <summary>
    /// The bullet starts at the world position of the skeleton bone "bone2". BulletFlying then
    /// steers it toward the player.
    /// </summary>
    public void AttackEvent()
    {
        turretBullet.SetActive(true);
        turretBullet.transform.position = Sa.Skeleton.FindBone("bone2").GetWorldPosition(Sa.transform);
        Bullet.state.SetAnimation(0, "Bullet", true);
        StartCoroutine(BulletFlying());
        


    }

    /// <summary>
    /// Every 0.05 seconds the bullet moves a fixed fraction of the remaining gap, not a fixed
    /// distance; with a 0.02 fixed step that fraction is 6%. It keeps going until the bullet object
    /// is deactivated, then returns to local zero and its animation stops looping.
    /// </summary>
    IEnumerator BulletFlying()
    {
        if (turretBullet.activeSelf == true)
        {
            turretBullet.transform.position = Vector3.Lerp(turretBullet.transform.position, Player.transform.position, Time.fixedDeltaTime * 3f);

        }
        else
        {
            turretBullet.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            Bullet.state.SetAnimation(0, "Bullet", false);
            

            yield break;
        }

        yield return new WaitForSeconds(0.05f);

        if (turretBullet.activeSelf == true)
        {
            StartCoroutine(BulletFlying());
        }
        else
        {
            turretBullet.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            Bullet.state.SetAnimation(0, "Bullet", false);
            

            yield break;
        }
    }
    /// <summary>
    /// Re-arms the collider and the bleed and alive flags, which ToDie cleared, so the same turret
    /// can be used again for the next round.
    /// </summary>
    private void OnEnable()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        ps.Stop();
        blooding_ = false;
        alreadyblooding_ = false;
        alive = true;
    }
    private void OnDisable()
    {
        alive = false;
        BattleOn = false;
    }

    /// <summary>
    /// Df drops by a percentage parsed from a string pref. Example: Df 1000 and "30" give 1000 −
    /// 300 = 700. originalDf is passed to the coroutine, so the restore returns the value from
    /// before this cast.
    /// </summary>
    public void Skill_E_Debuff()
    {
        preNum = Manager.Instance.RoundNumber;
        SkillImageGO.SetActive(true);
        long originalDf = Df;

        
        Df = (long)(Df - Df * 0.01f * float.Parse(PlayerPrefs.GetString("SkillUpgrader_E_currentSDamage")));

        StartCoroutine(co_Skill_E_Debuff(originalDf));
        StartCoroutine(co_Skill_E_Debuff_OutLine());
    }

    /// <summary>
    /// Adds 0.2 to ti_e per tick and fills the skill image. It restores Df and hides the icon once
    /// ti_e passes SkillTime, or at once when the round number differs from preNum.
    /// </summary>
    IEnumerator co_Skill_E_Debuff(long originalDf)
    {
        if (preNum == Manager.Instance.RoundNumber)
        {
            ti_e += 0.2f;
            float fillRatio = ti_e / SkillTime;
            SkillImageE.fillAmount = fillRatio;

            if (ti_e > SkillTime)
            {
                ti_e = 0;
                Df = originalDf;

                SkillImageGO.SetActive(false);
                yield break;
            }
        }
        else
        {
            if (ti_e > SkillTime)
            {
                ti_e = 0;
                Df = originalDf;

                SkillImageGO.SetActive(false);
                yield break;
            }
        }

        

        yield return new WaitForSeconds(0.2f);

        if (preNum == Manager.Instance.RoundNumber)
        {
            StartCoroutine(co_Skill_E_Debuff(originalDf));
        }
        else
        {
            ti_e = 0;
            Df = originalDf;
            SkillImageGO.SetActive(false);
            yield break;
        }
    }

    /// <summary>
    /// Only reads ti_e to fill the outline and never changes it. It stops repeating when the round
    /// changes.
    /// </summary>
    IEnumerator co_Skill_E_Debuff_OutLine()
    {
        if (preNum == Manager.Instance.RoundNumber)
        {
            float fillRatio = ti_e / SkillTime;
            SkillOutlineImageE.fillAmount = fillRatio;
        }



        yield return new WaitForSeconds(0.2f);

        if (preNum == Manager.Instance.RoundNumber)
        {
            StartCoroutine(co_Skill_E_Debuff_OutLine());
        }

    }
    #region 이하 이펙트

    void DeadEffect()
    {
        StopCoroutine(AnimationCoinEffect());
        StartCoroutine(AnimationCoinEffect());
        StopCoroutine(AnimationCoinEffect2());
        StartCoroutine(AnimationCoinEffect2());
    }
    /// <summary>
    /// Kept so that a new hit can stop the previous blood coroutine; otherwise that coroutine's
    /// final reset could move the effect away while the new animation plays.
    /// </summary>
    IEnumerator bloodEffect;
    void BloodEffect()
    {
        if (bloodEffect != null) StopCoroutine(bloodEffect);
        bloodEffect = AnimationBloodEffect();
        StartCoroutine(bloodEffect);
    }
    public void SparkEffect()
    {
        StartCoroutine(AnimationSparkEffect());
    }
    IEnumerator AnimationBloodEffect()
    {
        BloodEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0.4f,0.4f);
        var track = BEA.state.SetAnimation(0, "Blood3", false);
        yield return new WaitForSpineAnimationComplete(track);
        BloodEffect_Ani.transform.position = FirstPos_BloodEffect;
    }
    IEnumerator AnimationSparkEffect()
    {
        var track = SEA.state.SetAnimation(0, "WeaponSpark", false);
        // The spark is placed within 0.1 of the turret on each axis and tilted between −80 and −20
        // degrees.
        SparkEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f));
        SparkEffect_Ani.transform.rotation = Quaternion.AngleAxis(Random.Range(-20f, -80f), Vector3.forward);
        yield return new WaitForSpineAnimationComplete(track);
        SparkEffect_Ani.transform.position = FirstPos_SparkEffect;
    }
    IEnumerator AnimationCoinEffect()
    {
        // The integer overload excludes the upper bound, so rd is 1 or 2 with equal chance; only 1
        // flips the skeleton.
        int rd = Random.Range(1, 3);
        if (rd == 1)
        {
            CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0, 0.5f);
            CEA1.Skeleton.FlipX = true;
            var track = CEA1.state.SetAnimation(0, "animation", false);
            yield return new WaitForSpineAnimationComplete(track);
        }
        else
        {
            CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0, 0.5f);
            var track = CEA1.state.SetAnimation(0, "animation", false);
            yield return new WaitForSpineAnimationComplete(track);
        }

        CoinEffect_Ani.transform.position = FirstPos_CoinEffect;
    }
    IEnumerator AnimationCoinEffect2()
    {
        CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0, 0.5f);
        CEA1.Skeleton.FlipX = true;
        var track = CEA1.state.SetAnimation(0, "animation", false);
        CoinEffect_Ani.transform.position = this.gameObject.transform.position + new Vector3(0.4f, 0.5f);
        // The second coin animation is queued on CEA2 with a 0.2 second delay. The coroutine waits
        // for both animations before moving the effect object back.
        var track2 = CEA2.state.AddAnimation(0, "animation", false,0.2f);
        yield return new WaitForSpineAnimationComplete(track);
        yield return new WaitForSpineAnimationComplete(track2);
        CoinEffect_Ani.transform.position = FirstPos_CoinEffect;
    }




    #endregion
}
