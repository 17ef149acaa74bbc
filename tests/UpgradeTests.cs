/*
 * Drives the upgrade panels through their button handlers and checks gold, bp and skill point
 * balances, displayed texts, PlayerPrefs and the derived stats in Game.Data. Tests seed
 * PlayerPrefs through Game.Start's callback, with gold and bp stored as strings, and a second
 * Game.Start reloads to check that state survives a load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Weapons and the weapon choice, defence rows, character stats, skill upgrades.
public class UpgradeTests
{
    static PowerUpButton Weapon(int k) => Game.Get<PowerUpButton>($"UI_Canvas/WeaponPanel/WeaponButton ({k})");
    static Button_WeaponUsing Use(int k) => Game.Get<Button_WeaponUsing>($"UI_Canvas/WeaponPanel/WeaponButton ({k})/WeaponUsing");

    [Fact]
    public void WeaponsAreBoughtOnceThenLevelledWithGold()
    {
        Game.Start();
        Weapon(1).CharPowerUpButton();
        Assert.Equal((100L, 3L), (Game.Data.gold, Weapon(1).WPower));
        Game.Data.AddGold(4900);
        Weapon(1).CharPowerUpButton();
        // From 5000 gold the level-2 press costs 301 and raises WPower from 3 to 4, and the next
        // cost shown is 309.
        Assert.Equal((5000L - 301, 4L, "2"), (Game.Data.gold, Weapon(1).WPower, Weapon(1).LevelPowerDisplay.text));
        Assert.Equal("309", Weapon(1).UIgolds.text);
        Weapon(2).CharPowerUpButton();
        // Unlocking weapon 2 costs 2882 and stores "0" as its unlock pref; its 3 joins the total,
        // so Power is 4 + 3 = 7.
        Assert.Equal(5000L - 301 - 2882, Game.Data.gold);
        Assert.Equal("0", PlayerPrefs.GetString("WeaponButton (2)Unlocked"));
        Assert.Equal(4 + 3, Game.Data.WeaponTotalValue());
        Assert.Equal(7, Game.Data.Power);
        Weapon(3).CharPowerUpButton();
        Assert.True(Weapon(3).unlocked);
        // With 1817 gold left, the press on weapon 3 spends nothing.
        Assert.Equal(5000L - 301 - 2882, Game.Data.gold);
    }

    [Fact]
    public void ChoosingAnOwnedWeaponEquipsItAndALockedOneIsRefused()
    {
        Game.Start("Main", () => PlayerPrefs.SetString("WeaponButton (2)Unlocked", "0"));
        Game.Run(0.3f);
        Assert.Equal("Use", Use(1).GetComponentInChildren<Text>().text);
        // Equipping stores the index in WeaponSellect, moves the Use label, and sets the weapon
        // attachment, name and viewer child 5.
        Use(2).button_Clicked();
        Assert.Equal(2, PlayerPrefs.GetInt("WeaponSellect"));
        Assert.Equal(("", "Use"), (Use(1).GetComponentInChildren<Text>().text, Use(2).GetComponentInChildren<Text>().text));
        Assert.Equal("Weapon/Weapon_Garen", Game.Get<Spine.Unity.SkeletonAnimation>("Player/Skeleton").Skeleton.attachments["weapon"]);
        Assert.Equal("Garen's Weapon", Game.Get<Text>("UI_Canvas/WeaponName").text);
        var viewer = Game.Obj("UI_Canvas/WeaponViewer").transform;
        Assert.Equal(new[] { 5 }, Enumerable.Range(0, viewer.childCount).Where(i => viewer.GetChild(i).gameObject.activeSelf));
        // Weapon 3 has no unlock pref here, so the selection stays at 2.
        Use(3).button_Clicked();
        Assert.Equal(2, PlayerPrefs.GetInt("WeaponSellect"));

        Game.Start("Main", () => { PlayerPrefs.SetString("WeaponButton (2)Unlocked", "0"); PlayerPrefs.SetInt("WeaponSellect", 2); });
        Game.Run(0.3f);
        Assert.Equal(("", "Use"), (Use(1).GetComponentInChildren<Text>().text, Use(2).GetComponentInChildren<Text>().text));
    }

    [Fact]
    public void DefenceRowsBuyLevelsWithGold()
    {
        Game.Start("Main", () => PlayerPrefs.SetString("gold", "20"));
        var row = Game.Get<DeffenceUpButton>("UI_Canvas/DeffencePanel/DeffenceButton (1)");
        // Row 1 takes 13 of the 20 gold for 3 defence and 3 health; the next cost of 14 is more
        // than the 7 left.
        row.CharDeffenceUpButton();
        Assert.Equal((7L, 3, 3, "14"), (Game.Data.gold, row.ADeffence, row.AHealth, row.CostDisplay.text));
        Assert.Equal(7, Game.Data.DeffenceTotalValue());
        // HealthPoint adds the defence total times 1.03, truncated: 40 + (long)7.21 = 47.
        Assert.Equal(40 + (long)(7 * 1.03f), Game.Data.HealthPoint);
        row.CharDeffenceUpButton();
        Assert.Equal(7L, Game.Data.gold);
    }

    [Fact]
    public void CharacterStatsBuyLevelsWithBpUpToAHundred()
    {
        Game.Start();
        var criPer = Game.Get<CharStatUpButton>("UI_Canvas/StatPanel/Char_CriPer");
        criPer.StatUpButton();
        Assert.Equal("01", criPer.UIStatLevel.text);
        Game.Data.AddBp(5);
        criPer.StatUpButton();
        criPer.StatUpButton();
        // Levels print with two digits; after 5 bp, two presses leave 2 bp and reach level 3,
        // applied as 1.5%.
        Assert.Equal(("03", "1.5%", 2L), (criPer.UIStatLevel.text, criPer.UIStatValue.text, Game.Data.bp));
        Assert.Equal(1.5f, Game.Data.CriticalPercent);
        var pow = Game.Get<CharStatUpButton>("UI_Canvas/StatPanel/Char_Pow");
        pow.StatUpButton();
        Assert.Equal(("02", "4%"), (pow.UIStatLevel.text, pow.UIStatValue.text));

        // At level 100 the loaded move stat still shows 5.0% and its cost, and a press changes
        // neither level nor bp.
        Game.Start("Main", () => { PlayerPrefs.SetInt("Char_Move_buttonCLevel", 100); PlayerPrefs.SetString("Char_Move_currentCCost", "2100"); PlayerPrefs.SetString("bp", "100000"); });
        var move = Game.Get<CharStatUpButton>("UI_Canvas/StatPanel/Char_Move");
        // A maxed stat still shows and counts its value after a load.
        Assert.Equal(("5.0%", "2100", 7f), (move.UIStatValue.text, move.CostText.text, Game.Data.Move));
        move.StatUpButton();
        Assert.Equal(("100", 100000L), (move.UIStatLevel.text, Game.Data.bp));
    }

    [Fact]
    public void SkillUpgradesNeedBpAndASkillPoint()
    {
        Game.Start();
        var p = Game.Get<SkillUpButton>("UI_Canvas/SkillOGBox/SkillUpgrader_P");
        Assert.Equal(1, Game.Data.RemainSkillPoint);
        p.CharSkillButtonUp();
        Assert.Equal("1", p.UILevelDisplay.text);
        Game.Data.AddBp(10);
        p.CharSkillButtonUp();
        // The only skill point is spent here, so the next press is refused.
        Assert.Equal(("2", 9L, 0), (p.UILevelDisplay.text, Game.Data.bp, Game.Data.RemainSkillPoint));
        // The damage pref grows 1 + 0.03 + 0.06 = 1.09, compared to four decimals.
        Assert.Equal(1f + 0.03f + 0.06f, PlayerPrefs.GetFloat("SkillUpgrader_P_currentSDamage"), 4);
        p.CharSkillButtonUp();
        Assert.Equal("2", p.UILevelDisplay.text);
        var q = Game.Get<SkillUpButton>("UI_Canvas/SkillOGBox/SkillUpgrader_Q");
        Assert.True(q.LockButton.activeSelf);
        Assert.NotEqual(1f, q.SkillImage.color.r);
    }

    [Fact]
    public void SkillDamageFollowsPowerAndLevelTwentyIsFull()
    {
        Game.Start("Main", () =>
        {
            PlayerPrefs.SetInt("P_Level", 20);
            PlayerPrefs.SetInt("SkillUpgrader_R_buttonSLevel", 20);
            PlayerPrefs.SetString("SkillUpgrader_R_currentSCost", "91");
            PlayerPrefs.SetString("bp", "1000");
        });
        Game.Run(0.3f);
        var r = Game.Get<SkillUpButton>("UI_Canvas/SkillOGBox/SkillUpgrader_R");
        Assert.False(r.LockButton.activeSelf);
        Assert.True(r.FullLevel.activeSelf);
        long power = Game.Data.Power;
        // R shows power * 5 + power * level * 0.1, truncated; at level 20 and power 10 that is 70.
        Assert.Equal(((long)(power * 5 + power * 20 * 0.1f)).ToString(), r.UIDamageDisplay.text);
        r.CharSkillButtonUp();
        Assert.Equal(1000L, Game.Data.bp);
        var e = Game.Get<SkillUpButton>("UI_Canvas/SkillOGBox/SkillUpgrader_E");
        e.CharSkillButtonUp();
        Assert.Equal(("2", "26%"), (e.UILevelDisplay.text, e.UIDamageDisplay.text));
    }
}
