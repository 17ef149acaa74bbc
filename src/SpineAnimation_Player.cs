/*
 * Drives the player's Spine skeleton and the combat flags around it. Each public motion method
 * (idle, run, attack, die and four skills) sets or queues an animation, then records the previous
 * and new Char_State in PlayerAI and in the two string fields. The skeleton's events do the rest:
 * AttackReady marks an attack as under way, and Attack sends damage messages with the critical
 * flag. Step applies item effects and clears the range and skill flags, and End chooses between
 * running and attacking again. AttackUsing and stepcount are static, so every instance sees the
 * same values.
 */
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpineAnimation_Player : MonoBehaviour
{
    /// <summary>
    /// Found among this object's children in Awake, not assigned in the Inspector.
    /// </summary>
    SkeletonAnimation Skel_This;

    public GameObject PassiveGo;

    public Image Warmogs_Armor_Image;

    int preRoundNumber; // 이전 라운드의 값을 저장하는 변수

    //Skill_R Sprite Animation
    public GameObject Skill_R_Stone;
    public GameObject Skill_R_Scar;
    SkeletonAnimation SR_Stone;
    SkeletonAnimation SR_Scar;

    /// <summary>
    /// Counts only while item id 4 is equipped, and wraps to 0 on every third step.
    /// </summary>
    public static int stepcount = 0;

    int check = 0;

    /// <summary>
    /// Text copies of PlayerAI.PreState and PlayerAI.State, updated after each motion change.
    /// </summary>
    public string PreState;
    public string State;
    private void Awake()
    {
        Skel_This = gameObject.transform.GetComponentInChildren<SkeletonAnimation>();
        SR_Stone = Skill_R_Stone.GetComponent<SkeletonAnimation>();
        SR_Scar = Skill_R_Scar.GetComponent<SkeletonAnimation>();


    }
    void Start()
    {
        Skel_This.state.Event += Skel_This_state_Event;
        Skel_This.state.AddAnimation(0, "Run", true, 0.5f);

        
    }
    private void Skel_This_state_Event(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "AttackReady")
        {
            Warmogs_Armor_Image.enabled = false;
            // Set here rather than in AttackMotion, so an attack counts as in use from this event
            // until End or RunMotion clears it.
            AttackUsing = true;

            preRoundNumber = Manager.Instance.RoundNumber;
        }

        if (e.Data.Name == "Attack")
        {
            
            if(trackEntry.Animation.Name == "SkillR" || trackEntry.Animation.Name == "SkillE" || trackEntry.Animation.Name == "SkillW" || trackEntry.Animation.Name == "SkillQ")
            {
                // Critical chance on a 1000 scale: CriticalPercent 25 gives 250. A roll from 1 to
                // 1000 at or below it is a crit, so 250 of the 1000 outcomes.
                float criPercent = DataController.Instance.CriticalPercent * 10;
                int cri = Random.Range(1, 1001);

                string[] str = new string[2];
                str[0] = trackEntry.animation.name;
                // The string carries the flag from before this hit; a crit rolled here is written
                // into it before it is sent.
                str[1] = critical.ToString();

                if (cri> criPercent)
                {
                    gameObject.SendMessage("AttackEventSkill", str);
                }
                else
                {
                    critical = true;
                    str[1] = critical.ToString();
                    gameObject.SendMessage("AttackEventSkill", str);
                }
            }
            
            if (trackEntry.animation.name == "SkillR")
            {
                Audio_SFX.Instance.PlaySound("SkillR_Hit");
                PassiveGo.SendMessage("changeforSkillR");
                Vector3 playerPos = gameObject.transform.position;

               
                // Both effects are placed 8.3 units ahead of the player and 0.7 below, the scar at
                // z 2 and the stone at z 0.
                Skill_R_Scar.transform.localPosition = new Vector3(playerPos.x + 8.3f, playerPos.y - 0.7f, 2.0f);
                Skill_R_Stone.transform.localPosition = new Vector3(playerPos.x + 8.3f, playerPos.y - 0.7f, 0.0f);
                StartCoroutine(Skill_R_Effect());                
            }

            if (trackEntry.Animation.Name == "Attack1" || trackEntry.Animation.Name == "Attack2")
            {
                // Basic attacks send the bool alone, while skills send the animation name and the
                // flag as a string pair.
                gameObject.SendMessage("AttackEvent", critical);
            }
            if (trackEntry.Animation.Name == "AttackCri")
            {
                gameObject.SendMessage("AttackEvent", critical);
            }
        }
        if (e.Data.Name == "Step")
        {
            // With item id 4 equipped, every third step turns on the Dead_Mans_Plate image.
            if(PlayerPrefs.GetInt("Item_Slot_1") == 4 || PlayerPrefs.GetInt("Item_Slot_2") == 4 || PlayerPrefs.GetInt("Item_Slot_3") == 4)
            {
                stepcount++;
                if (stepcount == 3)
                {
                    Dead_Mans_Plate.GetComponent<Image>().enabled = true;
                    stepcount = 0;
                }
            }
            // With item id 9, each step triggers Warmogs_ArmorRegen and re-shows the image that
            // AttackReady hid.
            if (PlayerPrefs.GetInt("Item_Slot_1") == 9 || PlayerPrefs.GetInt("Item_Slot_2") == 9 || PlayerPrefs.GetInt("Item_Slot_3") == 9)//워모그
            {
                gameObject.SendMessage("Warmogs_ArmorRegen");
                Warmogs_Armor_Image.enabled = true;
            }

            

            // Later checks see InRange as false until something sets it again.
            PlayerAI.InRange = false;
           
            SkillSet.oneSkillUsing = false;
            critical = false;
        }
        if(e.Data.Name == "End")
        {
            SkillSet.oneSkillUsing = false;
            critical = false;
            // AttackUsing was just cleared, so the choice below depends on PlayerAI.InRange alone:
            // out of range the player runs and chases, and in range it starts another attack.
            AttackUsing = false;

            if (!PlayerAI.InRange && !AttackUsing)
            {
                RunMotion();
                gameObject.SendMessage("ChasingToCol");

            }
            else if (PlayerAI.InRange && !AttackUsing)
            {
                AttackMotion();
                
            }
            check++;
            if (trackEntry.Animation.Name == "SkillR" || trackEntry.Animation.Name == "SkillE" || trackEntry.Animation.Name == "SkillW" || trackEntry.Animation.Name == "SkillQ")
            {
                if(!PlayerAI.InRange)
                {
                    RunMotion();
                    gameObject.SendMessage("ChasingToCol");
                }
            }
        }
    }

    IEnumerator Skill_R_Effect()
    {
        // Both effect skeletons start together, and the coroutine only waits on them. IdleMotion,
        // DieMotion and the skill methods end it through StopAllCoroutines.
        Spine.TrackEntry track1 = SR_Stone.state.SetAnimation(0, "Skill_R_Stone", false);
        Spine.TrackEntry track2 = SR_Scar.state.SetAnimation(0, "Skill_R_Ground", false);

        yield return new Spine.Unity.WaitForSpineAnimationComplete(track1);
        yield return new Spine.Unity.WaitForSpineAnimationComplete(track2);

    }
    public void IdleMotion()
    {
        StopAllCoroutines();
        // Idle plays once without looping, and nothing here queues a follow-up.
        Skel_This.state.SetAnimation(0, "Idle", false);
        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Idle;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
        

    }

    public void RunMotion()
    {
        critical = false;
        AttackUsing = false;
       
        // Queued rather than set: Run starts once the current animation has played 0.7 s.
        Skel_This.state.AddAnimation(0, "Run", true, 0.7f);

        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Run;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
    }
    public void AttackMotion()
    {
        // An attack already past AttackReady, or a target out of range, leaves the animation and
        // state unchanged.
        if (AttackUsing == false && PlayerAI.InRange)
        { 
            AttackMotion_();
            PlayerAI.PreState = PlayerAI.State;
            PlayerAI.State = Char_State.Attack;
            PreState = PlayerAI.PreState.ToString();
            State = PlayerAI.State.ToString();
        }
        else
        {
            Debug.Log("AttackUsing == true라서 안되");
        }
    }
    public void DieMotion()
    {
        StopAllCoroutines();
        Skel_This.state.SetAnimation(0, "Die", false);
        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Dead;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
        AttackUsing = false;
    }
    /// <summary>
    /// Cancels coroutines, clears the crit flag and replaces the current animation at once, so a
    /// skill cuts into an attack mid-swing. The other three skill methods differ only in the
    /// animation name.
    /// </summary>
    public void Skill_R()
    {
        StopAllCoroutines();
        critical = false;
        Skel_This.state.SetAnimation(0, "SkillR", false);
        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Skill;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
    }

    public void Skill_E()
    {
        StopAllCoroutines();
        critical = false;
        Skel_This.state.SetAnimation(0, "SkillE", false);
        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Skill;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
    }

    public void Skill_W()
    {
        StopAllCoroutines();
        critical = false;
        Skel_This.state.SetAnimation(0, "SkillW", false);
        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Skill;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
    }

    public void Skill_Q()
    {
        StopAllCoroutines();
        critical = false;
        Skel_This.state.SetAnimation(0, "SkillQ", false);
        PlayerAI.PreState = PlayerAI.State;
        PlayerAI.State = Char_State.Skill;
        PreState = PlayerAI.PreState.ToString();
        State = PlayerAI.State.ToString();
    }

    void AttackMotion_()
    {
        // Integer Random.Range excludes the upper bound, so rnd is 1 or 2, and a non-crit picks
        // Attack1 or Attack2 evenly.
        int rnd = Random.Range(1, 3);
        float criPercent = DataController.Instance.CriticalPercent * 10;
        int cri = Random.Range(1, 1001);
        if (cri > criPercent)
        {
            if (rnd == 1) { Skel_This.state.SetAnimation(0, "Attack1", false);
            }
            if (rnd == 2) { Skel_This.state.SetAnimation(0, "Attack2", false); }
        }
        else
        {
            // The flag set here is carried to the Attack event, which sends it with AttackEvent.
            critical = true;
            Skel_This.state.SetAnimation(0, "AttackCri", false);
        }

    }
   
    public static bool AttackUsing = false;

    /// <summary>
    /// Cleared on Step, on End, in RunMotion and at each skill start, so it covers a single attack.
    /// </summary>
    bool critical = false;
    public GameObject Dead_Mans_Plate;
}
