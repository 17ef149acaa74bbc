/*
 * Plays a turret's Spine animations. AttackMotion starts a loop that plays Attack, waits for it to
 * finish and then 2 s more, for as long as TurretAI reports alive. Each Attack event in the
 * skeleton plays one of three sounds at random and sends AttackEvent to this GameObject.
 */
using System.Collections;
using UnityEngine;

public class SpineAnimation_Turret : MonoBehaviour
{
    public Spine.Unity.SkeletonAnimation Skel_This;

    public TurretAI ThisAniTurretAI;
    
    void Awake()
    {

    }
    void Start()
    {
        Skel_This.state.Event += Skel_This_state_Event;
    }

    private void Skel_This_state_Event(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "Attack")
        {
            // Integer Random.Range excludes 4, so rnd is 1, 2 or 3 and one sound always plays.
            int rnd = Random.Range(1, 4);

            if (rnd == 1)
            {
                Audio_SFX.Instance.PlaySound("TurretAttack1");
            }
            else if (rnd == 2)
            {
                Audio_SFX.Instance.PlaySound("TurretAttack2");
            }
            else if(rnd == 3)
            {
                Audio_SFX.Instance.PlaySound("TurretAttack3");
            }

            gameObject.SendMessage("AttackEvent");
           
        }
    }
    
    public void AttackMotion()
    {
        if (ThisAniTurretAI.alive)
        {
            StartCoroutine(CoAttackMotion());
        }
    }

    public void DieMotion()
    {
        if (!ThisAniTurretAI.alive)
        {
            // Die plays once, and this class attaches no handling to its end.
            Skel_This.state.SetAnimation(0, "Die", false);
        }
    }

    public void IdleMotion()
    {        
        Skel_This.state.SetAnimation(0, "Idle", false);           
    }

    IEnumerator CoAttackMotion()
    {
        while ( ThisAniTurretAI.alive)
        {
            Spine.TrackEntry track = Skel_This.state.SetAnimation(0, "Attack", false);
            yield return new Spine.Unity.WaitForSpineAnimationComplete(track);
            // One cycle lasts the Attack length plus 2 s, so a 1 s Attack fires every 3 s.
            yield return new WaitForSeconds(2.0f);
        }        
    }
}
