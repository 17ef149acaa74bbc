/*
 * Plays an enemy's Spine animations and turns the skeleton's "Attack" and "Die" events into game
 * effects. Start subscribes to the events and loops Run. AttackMotion starts a coroutine that
 * plays Attack1 repeatedly while the linked EnemyAI is alive, and RunMotion stops it and queues
 * Run. Item id 2 in any of the three item slots shows State_Wardens_mail and slows each swing to
 * 0.85 speed.
 */
using System.Collections;
using UnityEngine;

public class SpineAnimation_Enemy : MonoBehaviour
{
    public Spine.Unity.SkeletonAnimation Skel_This;

    public EnemyAI ThisAniEnemyAI;

    /// <summary>
    /// True while a swing is playing, so AttackMotion will not start a second coroutine during it.
    /// RunMotion clears it after stopping the coroutines.
    /// </summary>
    private bool attackDelay;

    public GameObject State_Wardens_mail;

    bool Thornmailbool = false;

    private void Awake()
    {

    }
    void Start()
    {
        Skel_This.state.Event += Skel_This_state_Event;
        Skel_This.state.SetAnimation(0, "Run", true);
    }

    private void Skel_This_state_Event(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "Attack")
        {             
            Audio_SFX.Instance.PlaySound("MonsterAttack");
            // Damage is dealt when the animation reaches its Attack event, not when the swing
            // starts.
            gameObject.SendMessage("AttackEvent");
            if (Thornmailbool)
            {
                gameObject.SendMessage("ThornmailDamaged");
            }
        }

        if(e.Data.Name == "Die")
        {
            // Cleared before deactivation, so the object comes back without the thornmail effect
            // if it is enabled again.
            Thornmailbool = false;
            gameObject.SetActive(false);
        }
    }

    public void RunMotion()
    {
        if (ThisAniEnemyAI.alive)
        {
            StopAllCoroutines();
            attackDelay = false;
            // Queued with a 0.7 s delay rather than set, so the current animation is not cut off.
            Skel_This.state.AddAnimation(0, "Run", true, 0.7f);
        }
    }

    public void AttackMotion()
    {
        if (PlayerPrefs.GetInt("Item_Slot_1") == 2 || PlayerPrefs.GetInt("Item_Slot_2") == 2 || PlayerPrefs.GetInt("Item_Slot_3") == 2)
        {
            State_Wardens_mail.SetActive(true);
        }
        if (ThisAniEnemyAI.alive && attackDelay == false)
        {
            StartCoroutine(CoAttackMotion());
        }        
    }

    public void DieMotion()
    {
        if (!ThisAniEnemyAI.alive)
        {
            // Die plays once, and its Die event makes the handler above deactivate this object.
            Skel_This.state.SetAnimation(0, "Die", false);
        }
    }

    IEnumerator CoAttackMotion()
    {
        // Loops swing after swing until RunMotion stops it or the enemy dies.
        while (attackDelay == false && ThisAniEnemyAI.alive)
        {
            attackDelay = true;
            Spine.TrackEntry track;
            if (PlayerPrefs.GetInt("Item_Slot_1") == 2 || PlayerPrefs.GetInt("Item_Slot_2") == 2 || PlayerPrefs.GetInt("Item_Slot_3") == 2)
            {
                track = Skel_This.state.SetAnimation(0, "Attack1", false);
                // At 0.85 speed a swing that would take 1 s takes about 1.18 s.
                track.TimeScale = 0.85f;
            }
            else
            {
                track = Skel_This.state.SetAnimation(0, "Attack1", false);
            }
            yield return new Spine.Unity.WaitForSpineAnimationComplete(track);
            track.TimeScale = 1f;
            attackDelay = false;
        }
    }

    public void Thornmail()
    {
        Thornmailbool = true;
    }
}
