/*
 * Tests the item draw into three slots, paid with RP or BP, and the effects of drawn items in
 * battle. Draw presses a slot's pay button by SendMessage, then answers the confirm panel, hides
 * it and steps one frame so the result is applied. Equip starts Main at stage 10 and level 20 with
 * the given item numbers saved in consecutive slots from slot 1. Slots are read back through
 * PlayerPrefs keys "Item_Slot_N" and "Item_Slot_N_Tier".
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The item draw into three slots, and the items' effects in battle.
public class ItemTests
{
    /// <summary>
    /// The component is looked up on each use, so it follows the new scene after every Game.Start.
    /// </summary>
    static Item_ByLot Items => Game.Get<Item_ByLot>("UI_Canvas/Item_ByLot");

    // The slot's button, then the confirm panel's yes (or no) button, as the scene wires them.
    static void Draw(int slot, string pay, bool yes = true)
    {
        Game.Obj($"UI_Canvas/Item_ByLot/Item_Slot_{slot}/By_lot_{pay}").SendMessage("By_lot_" + pay);
        // With no confirm panel the cost was not met, so the draw stops and leaves any shortage
        // popup as it is.
        if (!Items.BuyToConfirmPanal.activeSelf) return;
        if (yes) Items.Yes_bool_act();
        // The panel is hidden by hand and a frame is stepped so that Yes_bool_act's result shows
        // before the caller asserts.
        Items.BuyToConfirmPanal.SetActive(false);
        Engine.Frame();
    }

    [Fact]
    public void DrawingForRpFillsTheSlotAndSavesIt()
    {
        Game.Start();
        Draw(1, "Rp");
        // With no RP the 75 RP cost brings up the shortage popup, and no slot is saved.
        Assert.True(Items.Popup_Cost_Not_enough.activeSelf);
        Assert.Equal("Not enough goods\nNeed Cost : 75 RP", Items.Popup_Text.text);
        Assert.False(PlayerPrefs.HasKey("Item_Slot_1"));

        Game.Data.AddRp(100);
        // Declining leaves the 100 RP untouched, while the confirm text shows the cost.
        Draw(1, "Rp", yes: false);
        Assert.Equal(100, Game.Data.rp);
        Assert.Equal("Do you want to buy?\nCost : RP 75", Items.BuyToConfirmText.text);
        Draw(1, "Rp");
        // Confirming spends 75 (100 − 75 = 25), saves an item number from 0 to 26 at tier 1, and
        // fills the slot's name and image.
        Assert.Equal(25, Game.Data.rp);
        int item = PlayerPrefs.GetInt("Item_Slot_1");
        Assert.InRange(item, 0, 26);
        Assert.Equal(1, PlayerPrefs.GetInt("Item_Slot_1_Tier"));
        Assert.StartsWith("Tier : 1\n", Items.Slot1_Item_Name.text);
        Assert.NotNull(Items.Slot1_Item_Image.sprite);
        Assert.Equal(0, Game.Errors);
    }

    [Fact]
    public void BpCostsTwiceAndTheTierFollowsTheStage()
    {
        Game.Start("Main", () => { PlayerPrefs.SetInt("Stage", 30); PlayerPrefs.SetString("bp", "299"); });
        Draw(2, "Bp");
        // 299 BP is one short of the 300 BP cost at stage 30.
        Assert.Equal("Not enough goods\nNeed Cost : 300 BP", Items.Popup_Text.text);
        Game.Data.AddBp(1);
        Draw(2, "Bp");
        // 299 + 1 − 300 = 0 BP, and the stage-30 draw is tier 2.
        Assert.Equal((0L, 2), (Game.Data.bp, PlayerPrefs.GetInt("Item_Slot_2_Tier")));
    }

    [Fact]
    public void OnlyOneAccessoryAndSavedSlotsComeBackOnLoad()
    {
        Game.Start("Main", () =>
        {
            PlayerPrefs.SetInt("Item_Slot_2", 21);
            PlayerPrefs.SetInt("Item_Slot_2_Tier", 1);
            PlayerPrefs.SetInt("Item_Slot_3", 1);
            PlayerPrefs.SetInt("Item_Slot_3_Tier", 2);
            PlayerPrefs.SetString("rp", "100000");
        });
        // The 0.3 s run lets saved slots load. The tier-2 Chain Vest in slot 3 shows its name,
        // sets RelicsDeffecnceV3 to 200 and clears the empty sign.
        Game.Run(0.3f);
        Assert.Equal("Tier : 2\nChain Vest", Items.Slot3_Item_Name.text);
        Assert.Equal(200f, Game.Data.RelicsDeffecnceV3);
        Assert.Equal("", Items.Item_Emptysign3.text);
        // With accessory 21 already in slot 2, 40 draws into slot 1 stay at or below 20, so no
        // second accessory is drawn.
        for (int i = 0; i < 40; i++)
        {
            Draw(1, "Rp");
            Assert.InRange(PlayerPrefs.GetInt("Item_Slot_1"), 0, 20);
        }
    }

    // The only armour drawn over by Sheen or an accessory takes its defence away with it.
    [Fact]
    public void ADrawOverTheOnlyArmourTakesItsStatsAway()
    {
        Game.Start("Main", () =>
        {
            PlayerPrefs.SetInt("Item_Slot_1", 1);
            PlayerPrefs.SetInt("Item_Slot_1_Tier", 2);
            PlayerPrefs.SetString("rp", "100000");
        });
        // Defence is read before the 0.3 s run, while the saved tier-2 armour is not yet applied.
        long bare = Game.Data.Deffence;
        Game.Run(0.3f);
        Assert.True(Game.Data.Deffence > bare);
        // Draws until slot 1 holds item 14 or a number above 20, with at most 100 draws.
        for (int i = 0; i < 100 && PlayerPrefs.GetInt("Item_Slot_1") != 14 && PlayerPrefs.GetInt("Item_Slot_1") <= 20; i++)
            Draw(1, "Rp");
        Assert.True(PlayerPrefs.GetInt("Item_Slot_1") == 14 || PlayerPrefs.GetInt("Item_Slot_1") > 20);
        // Once the armour is replaced, defence falls back to its bare value.
        Assert.Equal(bare, Game.Data.Deffence);
    }

    [Fact]
    public void DeadMansPlateArmsEveryThirdStepInBattle()
    {
        Game.Start("Main", () => { PlayerPrefs.SetInt("Item_Slot_1", 4); PlayerPrefs.SetInt("Item_Slot_1_Tier", 1); });
        var plate = Game.Get<UnityEngine.UI.Image>("UI_Canvas/Dead_Mans_Plate");
        for (int hit = 0; hit < 2; hit++)
        {
            // Each pass waits for the plate icon to switch on and then off, which marks one armed
            // plate hit.
            Game.RunUntil(() => plate.enabled, 20);
            Game.RunUntil(() => !plate.enabled, 20);
            // Power 3 + 10 x Stage against no defence.
            Assert.Contains("13", Game.Obj("TextSet").GetComponentsInChildren<TextMesh>().Select(t => t.text));
        }
    }

    static void Equip(params int[] items) => Game.Start("Main", () =>
    {
        PlayerPrefs.SetInt("Stage", 10);
        PlayerPrefs.SetInt("P_Level", 20);
        for (int i = 0; i < items.Length; i++) PlayerPrefs.SetInt("Item_Slot_" + (i + 1), items[i]);
    });

    [Fact]
    public void OnHitItemsHealCutDefenceAndSpendBlueStacks()
    {
        // Slots 1 to 3 hold items 19, 13 and 23 at stage 10 and level 20.
        Equip(19, 13, 23);
        var hero = Game.Get<PlayerAI>("Player");
        var enemy = Game.Get<EnemyAI>("Enemy1");
        enemy.Df = 80;
        long hp = enemy.Hp;
        enemy.Damaged(100);
        // The cleaver takes Stage x 15 off the defence: 100 - (80 - 150).
        Assert.Equal(hp - 170, enemy.Hp);
        // Raising relic power and health and recomputing with FinalValueSetting(true) makes the
        // heal and payout large enough to measure.
        Game.Data.RelicsPowerV1 = 1000;
        Game.Data.RelicsHealthV1 = 1000;
        Game.Data.FinalValueSetting(true);
        hero.SendMessage("ACC_blueActive", 1);
        // Waits until the hero is in range and has one blue stack.
        Game.RunUntil(() => PlayerAI.InRange && hero.blue_Text.text == "1", 20);
        Game.Data.NowHP = 10;
        long gold = Game.Data.gold;
        // The attack spends the stack, pays 10 × 25 = 250 gold at stage 10 and heals 5% of Power
        // from a NowHP of 10.
        hero.AttackEvent(false);
        Assert.Equal("0", hero.blue_Text.text);
        Assert.Equal(gold + 10 * 25, Game.Data.gold);
        Assert.Equal(10 + (long)(Game.Data.Power * 0.05f), Game.Data.NowHP);
    }

    [Fact]
    public void ShieldsThornsAndSlowsGuardTheHero()
    {
        // Slots hold items 5, 8 and 2.
        Equip(5, 8, 2);
        var hero = Game.Get<PlayerAI>("Player");
        Game.Data.NowHP = 10;
        // At 10 HP a 5-point hit is absorbed and the Solari barrier comes up.
        hero.Damaged(5);
        Assert.Equal(10, Game.Data.NowHP);
        Assert.True(hero.DariusBarrier85L_Solari.activeSelf);
        Game.RunUntil(() => PlayerAI.InRange && Game.Get<EnemyAI>("Enemy1").InRange, 20);
        var enemy = Game.Get<EnemyAI>("Enemy1");
        long hp = enemy.Hp;
        enemy.SendMessage("ThornmailDamaged");
        // Thornmail takes 10% of the enemy's At off its Hp, cut by the long cast.
        Assert.Equal(hp - (long)(enemy.At * 0.1f), enemy.Hp);
        Assert.True(Game.Obj("State_Wardens_mail").activeSelf);
        var attack = Game.Get<Spine.Unity.SkeletonAnimation>("Enemy1/Skeleton").state.current[0];
        // The slow shows on the enemy's Attack1 animation, which runs at a time scale of 0.85.
        Assert.Equal(("Attack1", 0.85f), (attack.animation.name, attack.TimeScale));
    }

    [Fact]
    public void SterakShieldOpensAfterHeavyDamageAndBreaksWithNoBarLeft()
    {
        Equip(6);
        var hero = Game.Get<PlayerAI>("Player");
        long hp = Game.Data.HealthPoint;
        // A hit of 40% of HealthPoint arms the shield. After 0.3 s a 1-point hit opens the high
        // shield and its cooldown image.
        hero.Damaged((long)(hp * 0.4f));
        Game.Run(0.3f);
        hero.Damaged(1);
        Assert.True(hero.DariusBarrier85H_Sterak.activeSelf);
        Assert.True(hero.Sterak_CoolImage.enabled);
        // A hit of ten times HealthPoint breaks the shield, and neither barrier stays active.
        hero.Damaged(hp * 10);
        Assert.False(hero.DariusBarrier85H_Sterak.activeSelf || hero.DariusBarrier85L_Sterak.activeSelf);

        // Below a quarter of HP the low bar shows the shield; the hit that drains it breaks it.
        Equip(6);
        hero = Game.Get<PlayerAI>("Player");
        hero.Damaged((long)(hp * 0.4f));
        Game.Run(0.3f);
        // NowHP is set to a tenth of HealthPoint, below a quarter, so the next hit opens the low
        // shield.
        Game.Data.NowHP = hp / 10;
        hero.Damaged(1);
        Assert.True(hero.DariusBarrier85L_Sterak.activeSelf);
        hero.Damaged(hp * 10);
        Assert.False(hero.DariusBarrier85L_Sterak.activeSelf);
        // The oversized hit is absorbed and NowHP stays at hp / 10; the next hit, with no shield
        // left, lowers it.
        Assert.Equal(hp / 10, Game.Data.NowHP);
        hero.Damaged(hp / 20);
        Assert.True(Game.Data.NowHP < hp / 10);
    }

    [Fact]
    public void KillItemsHealAndArmTheDirk()
    {
        // Slots hold items 25 and 17.
        Equip(25, 17);
        Game.Data.NowHP = 20;
        var enemy = Game.Get<EnemyAI>("Enemy1");
        enemy.Df = 0;
        enemy.Damaged(enemy.Hp);
        // The kill heals 2% of 20 = 0.4, cut to 0 by the cast, so NowHP stays 20, and the Dirk
        // flag is armed.
        Assert.Equal(20 + (long)(20 * 0.02f), Game.Data.NowHP);
        Assert.True(EnemyAI.Serrated_Dirk_bool);
        Game.RunUntil(() => Game.Manager.RoundNumber == 1 && PlayerAI.InRange, 20);
        var next = Game.Get<EnemyAI>("Enemy2");
        long hp = next.Hp;
        // The next attack on Enemy2 takes at least 5% of its Hp and clears the flag.
        Game.Get<PlayerAI>("Player").AttackEvent(false);
        Assert.False(EnemyAI.Serrated_Dirk_bool);
        Assert.True(next.Hp <= hp - (long)(hp * 0.05f));
    }
}
