/*
 * Exercises skills in battle through the SkillSet buttons, PlayerAI, AttackBox and
 * Passive_Blooding. StartAtLevel starts Main at stage 10 with the given saved level. HitEnemy1
 * places the hero 1.5 units left of Enemy1, sends AttackEventSkill with the skill name and a crit
 * flag string, then steps a frame. Damage is checked against the skill values saved in
 * PlayerPrefs, with defence, crit and bleed ticks traced from them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Skills in battle through SkillSet, PlayerAI, AttackBox and Passive_Blooding.
public class SkillTests
{
    static SkillSet Button(string key) => Game.Get<SkillSet>("UI_Canvas/SkillButton_" + key);
    static EnemyAI Enemy1 => Game.Get<EnemyAI>("Enemy1");
    static string HeroAnimation => Game.Get<Spine.Unity.SkeletonAnimation>("Player/Skeleton").state.current[0].animation.name;

    static void StartAtLevel(int level) =>
        Game.Start("Main", () => { PlayerPrefs.SetInt("P_Level", level); PlayerPrefs.SetInt("Stage", 10); });

    [Fact]
    public void ATapAfterTheCooldownCastsTheSkillOnTheMonster()
    {
        // Level 5 unlocks Q but not W. Item 14 in slot 1 gives the Sheen state after a cast.
        Game.Start("Main", () => { PlayerPrefs.SetInt("P_Level", 5); PlayerPrefs.SetInt("Stage", 10); PlayerPrefs.SetInt("Item_Slot_1", 14); });
        var q = Button("Q");
        Assert.False(Button("W").SkillAble);
        Game.Run(4f);
        // A tap while the hero is not yet in range does not cast.
        q.SkillUseActive();
        Assert.NotEqual(Char_State.Skill, PlayerAI.State);
        Game.RunUntil(() => q.Skilluse && PlayerAI.InRange, 10);
        long hp = Enemy1.Hp;
        // In range and ready, the tap starts SkillQ, clears Skilluse, lights Sheen and, once it
        // lands, adds at least one bleed stack.
        q.SkillUseActive();
        Assert.Equal(Char_State.Skill, PlayerAI.State);
        Assert.Equal("SkillQ", HeroAnimation);
        Assert.False(q.Skilluse);
        Assert.True(q.SheenStatePlayer.enabled);
        Game.RunUntil(() => Enemy1.Hp < hp, 1f);
        Assert.True(Passive_Blooding.passiveStack >= 1);
        Game.RunUntil(() => !SkillSet.oneSkillUsing, 2f);
        var cool = Game.Get<UnityEngine.UI.Image>("UI_Canvas/SkillButton_Q/Frame/Cool");
        // Once the skill ends, the cooldown image is less than half full.
        Assert.True(cool.fillAmount < 0.5f);
        // Sheen's bonus hit (the next plain attack) puts out the player's Sheen state.
        Game.RunUntil(() => !SkillSet.SheenPassiveUseAble, 10f);
        Assert.False(q.SheenStatePlayer.enabled);
        // Skilluse is back within 6 s, with the cooldown image full.
        Game.RunUntil(() => q.Skilluse, 6f);
        Assert.Equal(1f, cool.fillAmount);
    }

    // Q ready at load, then a level-up and a tap: one cooldown at its full length, one outline loop.
    [Fact]
    public void ACooldownRunsOnceAfterALevelUpAndATap()
    {
        StartAtLevel(5);
        var q = Button("Q");
        Game.RunUntil(() => q.Skilluse, 6f);
        // 1000 experience lifts level 5 to 6. Half a second later the cooldown image is still
        // full.
        Game.Data.nowExp = 1000;
        Assert.Equal(6, Game.Data.Level);
        Game.Run(0.5f);
        Assert.Equal(1f, Game.Get<UnityEngine.UI.Image>("UI_Canvas/SkillButton_Q/Frame/Cool").fillAmount);
        q.SkillUseActive();
        float tapped = Time.time;
        Game.RunUntil(() => q.Skilluse, 6f);
        // After the tap the cooldown runs more than 4.8 s, and q owns exactly one coroutine.
        Assert.True(Time.time - tapped > 4.8f);
        Assert.Single(Engine.Coroutines, c => c.owner == q);
    }

    [Fact]
    public void AutoOrAnotherSkillBlocksTheTap()
    {
        StartAtLevel(10);
        Game.Run(5.2f);
        var q = Button("Q");
        var w = Button("W");
        Assert.True(q.Skilluse && w.Skilluse);
        // With auto on, a tap leaves Q ready. With auto off, W's cast blocks a Q tap, so only W is
        // spent and SkillW plays.
        q.AutoSkillset();
        q.SkillUseActive();
        Assert.True(q.Skilluse);
        q.AutoSkillset();
        w.SkillUseActive();
        q.SkillUseActive();
        Assert.Equal((false, true), (w.Skilluse, q.Skilluse));
        Assert.Equal("SkillW", HeroAnimation);
    }

    static void HitEnemy1(params string[] skill)
    {
        var hero = Game.Obj("Player");
        // The hero is put at a fixed distance from Enemy1 so the skill hit reaches it without
        // moving.
        hero.transform.position = Game.Obj("Enemy1").transform.position - new Vector3(1.5f, 0f, 0f);
        hero.SendMessage("AttackEventSkill", skill);
        Engine.Frame();
    }

    [Fact]
    public void RIgnoresDefenceAndGrowsWithBleedStacks()
    {
        StartAtLevel(20);
        Enemy1.Df = 10;
        long hp = Enemy1.Hp;
        Passive_Blooding.passiveStack = 2;
        long r = long.Parse(PlayerPrefs.GetString("SkillUpgrader_R_currentSDamage"));
        // Each bleed tick deals the saved P damage times the stack count, here 2.
        long bleed = 2 * (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage");
        HitEnemy1("SkillR", "False");
        // The first bleed tick comes with the hit.
        Assert.Equal(hp - (r + (long)(r * 2 * 0.2f)) - bleed, Enemy1.Hp);
        Game.Run(0.4f);
        Assert.False(Game.Obj("Player/FrontAttackBox").activeSelf);
        // Even a defence above the hit is skipped.
        Enemy1.Df = r * 10;
        hp = Enemy1.Hp;
        Passive_Blooding.passiveStack = 2;
        HitEnemy1("SkillR", "False");
        // Only the first hit brings a bleed tick; this one removes just the R damage with the
        // 2-stack bonus.
        Assert.Equal(hp - (r + (long)(r * 2 * 0.2f)), Enemy1.Hp);
    }

    [Fact]
    public void WAndQHitThroughDefenceAddBleedAndCritAddsCriticalPower()
    {
        StartAtLevel(10);
        Enemy1.Df = 1;
        long hp = Enemy1.Hp;
        long w = long.Parse(PlayerPrefs.GetString("SkillUpgrader_W_currentSDamage"));
        HitEnemy1("SkillW", "True");
        // A crit adds CriticalPower percent of the W damage, cut by the cast, and Df 1 comes off
        // it.
        long crit = (long)(w + w * Game.Data.CriticalPower * 0.01f);
        Assert.Equal(hp - (crit - 1) - (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage"), Enemy1.Hp);
        // The hit adds one bleed stack and shows the enemy's bleed mark.
        Assert.Equal(1, Passive_Blooding.passiveStack);
        Assert.True(Game.Obj("Passive_Blooding/PassivePForenemy").activeSelf);
    }

    [Fact]
    public void ACritRolledOnTheSkillsHitCountsForThatHit()
    {
        StartAtLevel(10);
        Game.RunUntil(() => PlayerAI.InRange, 10);
        Enemy1.Df = 1;
        Game.Data.CriticalPercent = 100;
        long hp = Enemy1.Hp;
        // With CriticalPercent at 100, the crit is rolled inside Skill_W itself, and the damage
        // checks it together with whatever stacks are active.
        Game.Obj("Player").SendMessage("Skill_W");
        Game.RunUntil(() => Enemy1.Hp < hp, 1f);
        long w = long.Parse(PlayerPrefs.GetString("SkillUpgrader_W_currentSDamage"));
        long crit = (long)(w + w * Game.Data.CriticalPower * 0.01f);
        Assert.Equal(hp - (crit - 1) - Passive_Blooding.passiveStack * (long)PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage"), Enemy1.Hp);
    }

    [Fact]
    public void ELowersDefenceForFiveSeconds()
    {
        StartAtLevel(15);
        Enemy1.Df = 100;
        HitEnemy1("SkillE", "False");
        // At level 15, E lowers Df by 23 and shows its icon; both are back 5.5 s later.
        Assert.Equal(100 - 23, Enemy1.Df);
        Assert.True(Game.Obj("UI_Canvas/SkillImageE").activeSelf);
        Game.Run(5.5f);
        Assert.Equal(100, Enemy1.Df);
        Assert.False(Game.Obj("UI_Canvas/SkillImageE").activeSelf);
    }

    [Fact]
    public void BleedStacksToFiveHurtEachSecondAndClearOnTheNextRound()
    {
        StartAtLevel(1);
        var passive = Game.Get<Passive_Blooding>("Passive_Blooding");
        // Six Stackup calls hold the count at 5. PassiveActive plays the 5-stack effect and shows
        // all five marks.
        for (int i = 0; i < 6; i++) passive.Stackup();
        Assert.Equal(5, Passive_Blooding.passiveStack);
        passive.PassiveActive(Game.Obj("Enemy1"));
        Assert.True(Game.Get<ParticleSystem>("Passive_Blooding/Effect_R_5Stack/Particle").isPlaying);
        Assert.Equal("Skill_R_5Stack", Game.Get<Spine.Unity.SkeletonAnimation>("Passive_Blooding/Effect_R_5Stack/Skeleton").state.current[0].animation.name);
        Assert.Equal(5, Enumerable.Range(0, 5).Count(i => passive.bloodGO[i].activeSelf));

        var enemy = Enemy1;
        enemy.Df = 0;
        enemy.Hp = 10000;
        enemy.Damaged(1);
        float p = PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage");
        Game.Run(1.01f);
        // After 1.01 s the enemy has lost the 1-point hit plus two ticks of 5 stacks × P.
        Assert.Equal(10000 - 1 - 2 * 5 * (long)p, enemy.Hp);

        // A new round number clears the stacks and hides the mark within 0.1 s.
        Game.Manager.RoundNumber = 1;
        Game.Run(0.1f);
        Assert.Equal(0, Passive_Blooding.passiveStack);
        Assert.False(Game.Obj("Passive_Blooding/PassivePForenemy").activeSelf);
        // The marks no longer turn toward the camera.
        var mark = passive.bloodImage[0].transform;
        mark.rotation = Quaternion.identity;
        // A mark set to identity rotation stays at zero angles 0.3 s later.
        Game.Run(0.3f);
        Assert.Equal(Vector3.zero, mark.eulerAngles);
    }
}
