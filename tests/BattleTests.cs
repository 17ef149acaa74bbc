/*
 * Runs the auto battle in Main and checks stage progression, enemy stats, death and round reset,
 * experience and level-up, currency text, away-time gold and the stats summary. Each test seeds
 * PlayerPrefs through Game.Start, then either steps game time until a state is reached or calls
 * the game's methods directly and reads DataController, Manager and the enemy and player
 * components. Markers reads the active flags of StageStep's first five children, which show how
 * many rounds of the stage are lit.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Auto battle, experience and level-up, currencies, stats summary.
public class BattleTests
{
    static bool[] Markers() =>
        Enumerable.Range(0, 5).Select(i => Game.Obj("UI_Canvas/StageStep").transform.GetChild(i).gameObject.activeSelf).ToArray();

    [Fact]
    public void HeroClearsFiveRoundsAndTheStageGoesUp()
    {
        Game.Start();
        // Clearing the first enemy pays 50 gold on top of the starting 100 and 1 experience, and
        // lights the second marker.
        Game.RunUntil(() => Game.Manager.RoundNumber == 1, 60);
        Assert.Equal(150, Game.Data.gold);
        Assert.Equal(1, Game.Data.nowExp);
        Assert.Equal(new[] { true, true, false, false, false }, Markers());

        // Stage 2 is reached within 300 game seconds after five enemies.
        Game.RunUntil(() => Game.Manager.Stage == 2, 300);
        // Enemy5 pays after the stage went up: 50 x 2 + 3.
        Assert.Equal(100 + 4 * 50 + 103, Game.Data.gold);
        Assert.Equal("2", Game.Manager.StageUI.text);
        // The touch block is up during the stage change. Once it lifts, the markers reset to the
        // first one and Enemy1 is back.
        Assert.True(Game.Obj("UI_Canvas/TouchBlock_Ingame").activeSelf);
        Game.RunUntil(() => !Game.Obj("UI_Canvas/TouchBlock_Ingame").activeSelf, 10);
        Assert.Equal(new[] { true, false, false, false, false }, Markers());
        Assert.True(Game.Obj("Enemy1").activeSelf);
        Assert.Equal(0, Game.Errors);
    }

    [Fact]
    public void StageStatsGrowAndDefenceIsTakenFromEachHit()
    {
        Game.Start("Main", () => PlayerPrefs.SetInt("Stage", 50));
        var first = Game.Get<EnemyAI>("Enemy1");
        // At stage 50 Enemy1's Hp and At are their stage values × 0.7, cut toward zero by the long
        // cast (254 × 0.7 = 177.8 → 177).
        Assert.Equal(((long)(12510 * 0.7f), (long)(254 * 0.7f), 35L), (first.Hp, first.At, first.Df));
        Game.Start("Main", () => PlayerPrefs.SetInt("Stage", 5));
        var last = Game.Get<EnemyAI>("Enemy5");
        Assert.Equal((189L, 7L, 0L), (last.Hp, last.At, last.Df));
        first = Game.Get<EnemyAI>("Enemy1");
        // With Df 10, a hit of 10 leaves Hp unchanged and a hit of 15 removes 5. Damage is the hit
        // less defence, and it never goes below zero.
        first.Df = 10;
        long hp = first.Hp;
        first.Damaged(10);
        Assert.Equal(hp, first.Hp);
        first.Damaged(15);
        Assert.Equal(hp - 5, first.Hp);
        // Both results, 0 and 5, appear as floating damage texts under TextSet.
        var shown = Game.Obj("TextSet").GetComponentsInChildren<TextMesh>().Select(t => t.text).ToList();
        Assert.Contains("0", shown);
        Assert.Contains("5", shown);
    }

    [Fact]
    public void DeathBlocksInputThenTheRoundStartsAgainAtFullHp()
    {
        // At stage 30 the hero loses within 60 s. Both HP sliders and the HP text then read zero,
        // and the touch block is up.
        Game.Start("Main", () => PlayerPrefs.SetInt("Stage", 30));
        var hero = Game.Get<PlayerAI>("Player");
        Game.RunUntil(() => !hero.Alive, 60);
        var bar = Game.Get<HPBarController>("UI_Canvas/Player_HPBar");
        Assert.Equal((0f, 0f, "0"), (bar.HPSlider.value, bar.HPSlider_Late.value, bar.tx.text));
        Assert.True(Game.Obj("UI_Canvas/TouchBlock_Ingame").activeSelf);
        Assert.Equal(Char_State.Dead, PlayerAI.State);
        // The hero is still dead 3 s later and revives within the next 2 s with NowHP at full
        // HealthPoint. The round number goes back to 0 and Enemy1 is back.
        Game.Run(3f);
        Assert.False(hero.Alive);
        Game.RunUntil(() => hero.Alive, 2f);
        Assert.Equal(Game.Data.HealthPoint, Game.Data.NowHP);
        Assert.Equal(0, Game.Manager.RoundNumber);
        Assert.True(Game.Obj("Enemy1").activeSelf);
    }

    [Fact]
    public void ARoundResetAfterADeathSetsTheHeroChasingAgain()
    {
        Game.Start();
        var hero = Game.Get<PlayerAI>("Player");
        Game.Run(0.5f);
        // Marking the hero dead and letting a frame pass before RoundReset mimics a death
        // mid-chase. Moving right past 0.5 within a second shows the chase restarted.
        hero.Alive = false;
        Engine.Frame();
        hero.RoundReset();
        Game.Run(1f);
        Assert.True(hero.transform.position.x > 0.5f);
    }

    [Fact]
    public void ExpFillsTheBarAndALevelUpPaysBpAndOpensSkills()
    {
        Game.Start("Main", () => PlayerPrefs.SetInt("P_Level", 4));
        var bar = Game.Get<UnityEngine.UI.Slider>("UI_Canvas/Exp_Bar/ExpSlider");
        Game.Data.nowExp = 2;
        // At level 4 the bar shows nowExp over the level's requirement: 2 of 7 gives 2/7.
        Assert.Equal(2f / 7f, bar.value, 3);
        Game.Data.NowHP = 1;
        // Reaching 7 experience raises the level to 5. It sets bp to 4 and experience to 0,
        // refills HP, and unlocks Q but not W.
        Game.Data.nowExp = 7;
        Assert.Equal(5, Game.Data.Level);
        Assert.Equal("5", Game.Data.Level_Text.text);
        Assert.Equal(4, Game.Data.bp);
        Assert.Equal(0, Game.Data.nowExp);
        Assert.Equal(0f, bar.value);
        Assert.Equal(Game.Data.HealthPoint, Game.Data.NowHP);
        Assert.True(Game.Get<SkillSet>("UI_Canvas/SkillButton_Q").SkillAble);
        Assert.False(Game.Get<SkillSet>("UI_Canvas/SkillButton_W").SkillAble);
        // 3 + (long)(0.3 × 25) − 1 = 3 + 7 − 1 = 9, one short of 10, so the level stays 5.
        Game.Data.nowExp = 3 + (long)(0.3f * 25) - 1;
        Assert.Equal(5, Game.Data.Level);
    }

    [Fact]
    public void CurrenciesAreKeptAsTextAndShownShort()
    {
        Game.Start();
        Assert.Equal(100, Game.Data.gold);
        // 100 + 123356 = 123456 is saved as a string under "gold"; the counter shows it in the
        // short form "1234b".
        Game.Data.AddGold(123356);
        Assert.Equal("123456", PlayerPrefs.GetString("gold"));
        Assert.Equal("1234b", Game.Data.UIgold.text);
        Game.Data.SubGold(113457);
        // 123456 − 113457 = 9999, which the counter shows in full.
        Assert.Equal("9999", Game.Data.UIgold.text);
        Game.Data.AddBp(5);
        Game.Data.SubBp(2);
        Game.Data.AddRp(12345);
        // bp is 5 − 2 = 3; 12345 RP shows as "1234a".
        Assert.Equal(("3", "1234a"), (Game.Data.UIbp.text, Game.Data.UIrp.text));
    }

    [Theory]
    [InlineData(0, 30, "+0%", 90)]
    [InlineData(21, 30, "+25%", 112)]
    [InlineData(28, 30, "+100%", 180)]
    [InlineData(22, 3000, "+50%", 3240)]
    public void AwayTimeGoldWithTheAccessoryBonus(int accessory, int minutes, string percent, long paid)
    {
        Game.Start("Main", () =>
        {
            PlayerPrefs.SetInt("Stage", 3);
            PlayerPrefs.SetInt("Item_Slot_2", accessory);
            // The saved time is also 5 s older than the whole minutes, so the minute count is not
            // cut short by the time the load takes.
            PlayerPrefs.SetString("Time", DateTime.Now.AddMinutes(-minutes).AddSeconds(-5).ToBinary().ToString());
        });
        Game.Run(0.1f);
        Assert.True(Game.Data.reconnectGoldpopup.activeSelf);
        Assert.Equal(percent, Game.Data.ACCPercent.text);
        Assert.Equal(paid.ToString(), Game.Data.GoldAmount.text);
        Assert.Equal(100 + paid, Game.Data.gold);
    }

    [Fact]
    public void StatsSummaryAddsLevelCraftAndSkinParts()
    {
        Game.Start();
        Assert.Equal("3\n0.6%\n46\n152\n0.5\n2.0", Game.Data.FinalValue.text);
        PlayerPrefs.SetInt("Char_Pow_currentCValue", 100);
        Game.Data.SkinPowerP = 0.5f;
        Game.Data.ItemHealthV = 100;
        // FinalValueSetting(false) recomputes Power, HealthPoint and NowHP from the saved craft
        // value and the skin and item fields just set.
        Game.Data.FinalValueSetting(false);
        // Power 3 + 1% level + 100% craft + 50% skin; HP 6 + 100 with 1% level and 2% craft.
        Assert.Equal(7, Game.Data.Power);
        Assert.Equal(40 + 109, Game.Data.HealthPoint);
        // NowHP ends at the same 149 as HealthPoint.
        Assert.Equal(46 + 103, Game.Data.NowHP);
        // Past a billion the whole number still counts: 1e9 x 2.51.
        Game.Data.ItemPowerV = 1e9f;
        Game.Data.FinalValueSetting(false);
        // A range is checked because float rounding moves a product this large off an exact value.
        Assert.InRange(Game.Data.Power, 2_500_000_000, 2_520_000_000);
    }
}
