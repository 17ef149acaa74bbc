/*
 * Drives the turret battle's rank panel through the scene. Each test opens the panel from the
 * battle menu, selects a rank and calls BattleStart, then advances the game until the UI,
 * PlayerPrefs and BattleButton or TurretAI statics reach the asserted state. The tests cover the
 * first-clear reward, a refused locked rank, the repeat reward and the turret bullet's damage.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The turret battle for a rank.
public class TurretTests
{
    static BattleButton Rank(string name) => Game.Get<BattleButton>("UI_Canvas/TurretBattleSellet/" + name);
    /// <summary>
    /// Part reads the Text of a numbered child of a rank button; children 8 and 10 carry the two
    /// reward amounts asserted below.
    /// </summary>
    static Text Part(string name, int child) => Game.Obj("UI_Canvas/TurretBattleSellet/" + name).transform.GetChild(child).GetComponent<Text>();

    static void OpenRanks()
    {
        Game.Get<Button_ImageChange>("UI_Canvas/Menu_Battle(AI)").button_Clicked();
        // One frame passes after the click before any panel state is read.
        Engine.Frame();
    }

    [Fact]
    public void WinningTheOpenRankRaisesTheTierAndPays()
    {
        Game.Start("Main", () => PlayerPrefs.SetInt("Item_Slot_3", 17));
        Game.Data.RelicsPowerV1 = 20000;
        Game.Data.RelicsHealthV1 = 100000;
        Game.Data.FinalValueSetting(true);
        OpenRanks();
        Assert.Equal(("50", "10000"), (Part("UI_Tier_Bronze_3", 8).text, Part("UI_Tier_Bronze_3", 10).text));
        Assert.True(Rank("UI_Tier_Bronze_3").ImageRP.activeSelf);
        Rank("UI_Tier_Bronze_3").TierSellected();
        Assert.True(Game.Obj("UI_Canvas/TurretBattleSellet/UI_Tier_Bronze_3/Part2").activeSelf);
        // The selected rank's turret stats live in BattleButton statics; the at value of 200 is
        // the hit checked in the bullet test.
        Assert.Equal((10000L, 300L, 200L), (BattleButton.hp, BattleButton.df, BattleButton.at));
        long rp = Game.Data.rp, gold = Game.Data.gold;
        Rank("UI_Tier_Bronze_3").BattleStart();
        Assert.True(TurretAI.BattleOn);
        Assert.False(Game.Obj("UI_Canvas/TurretBattleSellet").activeSelf);
        Game.RunUntil(() => Game.Obj("Turret").activeSelf, 5);
        Assert.Equal(10000, Game.Get<TurretAI>("Turret").Hp);
        Assert.False(Game.Obj("Enemy1").activeSelf);

        // The Tier pref reaching 2 marks the win, and the rp and gold gains then equal the 50 and
        // 10000 the panel showed.
        Game.RunUntil(() => PlayerPrefs.GetInt("Tier") == 2, 120);
        Assert.Equal((rp + 50, gold + 10000), (Game.Data.rp, Game.Data.gold));
        // The kill arms the dirk for the hero's next attack, as a monster kill does.
        Assert.True(EnemyAI.Serrated_Dirk_bool);
        var tiers = Game.Get<BattleTier_Manager>("DataController");
        Assert.True(tiers.tierCheck_Popup.activeSelf);
        Assert.Equal(("Bronze 3", "Bronze 3"), (tiers.Popup_tierText.text, tiers.Stat_tierText.text));
        Game.RunUntil(() => !tiers.tierCheck_Popup.activeSelf, 5);
        Game.RunUntil(() => Game.Obj("Enemy1").activeSelf && !Game.Obj("Turret").activeSelf, 5);
        Assert.Equal(0, Game.Errors);
    }

    [Fact]
    public void ALockedRankIsRefusedAndClearedRanksPayTheRepeatReward()
    {
        Game.Start();
        OpenRanks();
        Rank("UI_Tier_Bronze_2").TierSellected();
        Rank("UI_Tier_Bronze_2").BattleStart();
        // On a fresh start Bronze 2 is refused, so the battle stays off and the panel stays open.
        Assert.False(TurretAI.BattleOn);
        Assert.True(Game.Obj("UI_Canvas/TurretBattleSellet").activeSelf);

        // Reloading with Tier 2 makes Bronze 3 a cleared rank, which now shows 5 and 1000 and
        // ImageBP.
        Game.Start("Main", () => PlayerPrefs.SetInt("Tier", 2));
        Assert.Equal("Bronze 3", Game.Get<BattleTier_Manager>("DataController").Stat_tierText.text);
        OpenRanks();
        Assert.Equal(("5", "1000", true), (Part("UI_Tier_Bronze_3", 8).text, Part("UI_Tier_Bronze_3", 10).text, Rank("UI_Tier_Bronze_3").ImageBP.activeSelf));
        Assert.Equal(("100", "50000"), (Part("UI_Tier_Bronze_2", 8).text, Part("UI_Tier_Bronze_2", 10).text));
        Rank("UI_Tier_Bronze_3").TierSellected();
        Assert.False(BattleButton.Goods);
        Rank("UI_Tier_Bronze_2").TierSellected();
        Assert.False(Game.Obj("UI_Canvas/TurretBattleSellet/UI_Tier_Bronze_3/Part2").activeSelf);
        Assert.True(BattleButton.Goods);
    }

    [Fact]
    public void TheTurretsBulletHitsTheHeroForTheRanksAttack()
    {
        Game.Start();
        OpenRanks();
        Rank("UI_Tier_Bronze_3").TierSellected();
        Rank("UI_Tier_Bronze_3").BattleStart();
        Game.Data.RelicsHealthV1 = 100000;
        Game.Data.FinalValueSetting(true);
        Game.RunUntil(() => Game.Obj("TurretBullet").activeSelf, 30);
        long hp = Game.Data.NowHP;
        Game.RunUntil(() => Game.Data.NowHP < hp, 5);
        // The hit is 200 less its DeffencePer share, truncated: with DeffencePer 0.25 the hero
        // loses 150.
        Assert.Equal(hp - (long)(200 - 200 * Game.Data.DeffencePer), Game.Data.NowHP);
        // A click on the battle menu during the fight shows NotOver.
        Game.Get<Button_ImageChange>("UI_Canvas/Menu_Battle(AI)").button_Clicked();
        Assert.True(Game.Get<Button_ImageChange>("UI_Canvas/Menu_Battle(AI)").NotOver.activeSelf);
    }
}
