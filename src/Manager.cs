/*
 * Runs the stage-and-round loop of a battle scene: five numbered enemies are fought one at a time,
 * the round counter picks which one is active, and reaching round 5 raises the stored stage. Stage
 * lives in PlayerPrefs and scales the enemy stats that StartCal pushes to each enemy by
 * SendMessage. Two coroutines slide a BlackOut cover across the screen, rebuild the round or
 * switch to turret battle while it is covered, and hold coverToScreen true for that span.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    // singleton
    private static Manager instance;
    /// <summary>
    /// On first use it looks for an existing Manager in the scene, and creates a new object named
    /// Manager only when none is found.
    /// </summary>
    public static Manager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Manager>();

                // 씬에 GameManager 없을때
                if (instance == null)
                {
                    var container = new GameObject("Manager");
                    instance = container.AddComponent<Manager>();
                }
            }
            return instance;
        }
    }

    //stageUI
    public Text StageUI;
    public GameObject StageStep;

    public int Stage
    {
        get
        {
            int Stage_ = PlayerPrefs.GetInt("Stage");
            return Stage_;
        }
        set
        {
            // On first run the key is absent, so 1 is stored whatever value was passed; after that
            // the given value is stored, and the label is refreshed from PlayerPrefs in both
            // cases.
            if (PlayerPrefs.HasKey("Stage") == false) PlayerPrefs.SetInt("Stage", 1);
            else PlayerPrefs.SetInt("Stage", value);
            StageUI.text = PlayerPrefs.GetInt("Stage").ToString();
        }
    }
    //All stat of Monsters
    long[] MonsterStat; //HP,AT,DF

    private long Hp;

    private long At;

    private long Df;

    // enemy Spauning

    int RoundNumber_;
    public int RoundNumber
    {
        get
        {
            return RoundNumber_;
        }
        // Assigning runs RoundRise and then notifies StageStep; writing RoundNumber_ directly, as
        // coBlackOutToBattleMode does, skips both.
        set
        {
            RoundNumber_ = value;
            RoundRise();
            StageStep.SendMessage("RiseRound");
        }
    }

    public void RoundRise()
    {
        // Reaching 5 wraps the round to 0; that assignment re-enters the setter, so enemy 0 is
        // activated and StageStep gets RiseRound before the rest of this branch empties the HP
        // bar, blocks touch and raises Stage. Stage++ goes through the setter, so the new stage is
        // saved and shown, and the outer setter then sends RiseRound a second time.
        if (RoundNumber >= 5)
        {
            RoundNumber = 0;
            PAI.EnemyChasingTarget = NumberingEnemy[RoundNumber];
            long hp_ = 0;
            Monster_Hp_Bar.SendMessage("ActiveHPChange",hp_);
            TouchBlock_Ingame.SetActive(true);
            Pa.SendMessage("EndingMoving");            
            Stage ++;
        }

        else if (RoundNumber < 5)
        {
            NumberingEnemy[RoundNumber].SetActive(true);
            NumberingEnemy[RoundNumber].GetComponent<EnemyAI>().NextEnemyLordOut();
            PAI.EnemyChasingTarget = NumberingEnemy[RoundNumber];
        }
    }

    GameObject Pa;
    PlayerAI PAI;
    GameObject[] Enemy;
    GameObject[] NumberingEnemy = new GameObject[5];

    public GameObject Monster_Hp_Bar;

    void Awake()
    {
        // Reading an absent key gives 0 and the setter then stores 1, so this line both seeds the
        // saved stage and fills StageUI.
        Stage = Stage;
        //Enemy & Enemy_Spaun
        Pa = GameObject.FindGameObjectWithTag("Player");
        PAI = Pa.GetComponent<PlayerAI>();
        Enemy = GameObject.FindGameObjectsWithTag("Enemy");
        // Pairs objects by name: the one named Enemy1 goes to slot 0, Enemy2 to slot 1, and so on,
        // because the tag search returns them in no set order.
        for (int i = 0; i < Enemy.Length; i++)
        {
            for (int j = 0; j < Enemy.Length; j++)
            {
                if (Enemy[j].name == "Enemy" + (i + 1))
                {
                    NumberingEnemy[i] = Enemy[j];
                }
                else continue;
            }

        }
        // Runs the setter, so enemy 0 is activated and StageStep receives RiseRound.
        RoundNumber = 0;

        // Clear Check
        if(PlayerPrefs.HasKey("hwansheng") == false) PlayerPrefs.SetInt("hwansheng",0);

        // Start Focus Character
        PAI.EnemyChasingTarget = NumberingEnemy[0];
    }

    public float SmogSpeed;

    void Start() //case : Loaded Ingame,
    {    
        StartCal();
        // Marks the screen as covered for the first two seconds after the scene loads.
        coverToScreen = true;
        Invoke("coverToScreenfalse", 2);
    }

    void coverToScreenfalse()
    {
        
        coverToScreen = false;
    }

    int monsterSkincolor;
    void StartCal()
    {
        // Stats grow with the square of the stage: at stage 10, Hp = 10 + 5 × 100 = 510, At = 4 +
        // 10 = 14 and Df = 2. The cast to long drops fractions, so at stage 3 At is 4.9 → 4 and Df
        // 0.18 → 0.
        Hp = (long)(10 + (Stage * 0.5f) * (Stage * 10));
        At = (long)(4 + Stage * 0.05f * (Stage * 2));
        Df = (long)(Stage * 0.02f * Stage);
        MonsterStat = new long[] { Hp, At, Df };

        // Each enemy is switched on so it receives the messages, then given the shared stats and
        // skin and switched off again, leaving only the current round's enemy active.
        for (int i = 0; i < NumberingEnemy.Length; i++)
        {
            NumberingEnemy[i].gameObject.SetActive(true);
            NumberingEnemy[i].SendMessage("StateUpdate", MonsterStat);
        }
        // Range on ints excludes the upper bound, so this yields 1 to 5, and every enemy in the
        // stage gets the same skin.
        monsterSkincolor = UnityEngine.Random.Range(1, 6);
        for (int i = 0; i < NumberingEnemy.Length; i++)
        {
            NumberingEnemy[i].SendMessage("MonsterSkinSet", monsterSkincolor);
            NumberingEnemy[i].gameObject.SetActive(false);
        }
        NumberingEnemy[RoundNumber].SetActive(true);
        NumberingEnemy[RoundNumber].GetComponent<EnemyAI>().NextEnemyLordOut();
    }

    void BattleCal()
    {
        turret.SetActive(true);
        turret.SendMessage("StateUpdate");
        turret.SendMessage("MaxHpUpdate");
        turret.SendMessage("IdleMotion");
        for (int i = 0; i < NumberingEnemy.Length; i++)
        {
            NumberingEnemy[i].gameObject.SetActive(false);
        }
    }

    public GameObject turret;
    public GameObject TouchBlock_Ingame;
    public GameObject BlackOut;
    float ti;
    public bool coverToScreen;
    public bool disapealToScreen;
    public GameObject passivego; //active to skillR

    public void BlackOutToRoundReset()//while player died or round change,
    {
        StartCoroutine(coBlackOutToRoundReset());
    }

    public void BlackOutToBattleMode()
    {
        StartCoroutine(coBlackOutToBattleMode());
    }
    
    public GameObject Bullet;
    public GameObject Turret;

    /// <summary>
    /// Slides the cover left for one second, rebuilds the round after a further second while
    /// covered, then keeps sliding for two more seconds before parking BlackOut back at (20, 0, 10)
    /// and clearing both flags.
    /// </summary>
    IEnumerator coBlackOutToRoundReset()//while player died or round change,
    {
        Bullet.SetActive(false);
        Turret.SetActive(false);
        // ti is a field; it is reset before the second loop and at the end, so each loop starts
        // from 0.
        while (ti < 1.0f)
        {
            ti += Time.deltaTime;
            BlackOut.transform.Translate(-BlackOut.transform.right * Time.deltaTime * SmogSpeed, Space.Self);  //smog right to left
            yield return null;
        }

        coverToScreen = true;

        if(PAI.Alive) DataController.Instance.FinalValueSetting(false);

        yield return new WaitForSeconds(1.0f);

        StartCal();
        PAI.EnemyChasingTarget = NumberingEnemy[RoundNumber];

        Pa.SendMessage("RoundReset");
        passivego.SendMessage("changeforSkillR");
        Turret.SetActive(false);

        Pa.transform.GetChild(3).GetComponent<BoxCollider>().enabled = true;

        ti = 0;
        while(ti < 2 )
        {
            ti += Time.deltaTime;
            BlackOut.transform.Translate(-BlackOut.transform.right * Time.deltaTime * SmogSpeed, Space.Self);  //smog right to left
            yield return null;
        }

        disapealToScreen = true;

        TouchBlock_Ingame.SetActive(false);
        BlackOut.transform.localPosition = new Vector3(20, 0, 10);
        ti = 0;
        coverToScreen = false;
        disapealToScreen = false;
    }

    IEnumerator coBlackOutToBattleMode()
    {
        // Cleared directly, so no RoundRise runs and no enemy is activated; BattleCal later hides
        // them all.
        RoundNumber_ = 0;
        // Uses its own timer tl, reset before the second slide and at the end in the same way ti
        // is for the round reset.
        while (tl < 1.0f)
        {
            tl += Time.deltaTime;
            BlackOut.transform.Translate(-BlackOut.transform.right * Time.deltaTime * SmogSpeed, Space.Self);  //smog right to left
            yield return null;
        }

        coverToScreen = true;

        if (PAI.Alive) DataController.Instance.FinalValueSetting(false);

        Monster_Hp_Bar.SendMessage("hpEmpty");

        yield return new WaitForSeconds(1.0f);

        Pa.SendMessage("EMT");
        Pa.SendMessage("RoundResetToTurret");
        passivego.SendMessage("changeforSkillR");
        
        BattleCal();
        Pa.transform.GetChild(3).GetComponent<BoxCollider>().enabled = true;

        tl = 0;
        while (tl < 2)
        {
            tl += Time.deltaTime;
            BlackOut.transform.Translate(-BlackOut.transform.right * Time.deltaTime * SmogSpeed, Space.Self);  //smog right to left
            yield return null;
        }

        disapealToScreen = true;

        TouchBlock_Ingame.SetActive(false);
        BlackOut.transform.localPosition = new Vector3(20, 0, 10);
        tl = 0;
        coverToScreen = false;
        disapealToScreen = false;
    }


    float tl;

}
