// The Main scene, built in code as the Unity scene holds it. Creation order is wake order: the
// bars, pools, fighters and every panel row first, then DataController, then Manager last.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Called through SceneManager.Builders["Main"]. It creates every object and fills its fields
    /// in one pass. Shared objects such as the text pool, the effects, the item markers, the
    /// monster bar and the debuff icon are made once and handed to every component that reads them.
    /// </summary>
    static void BuildMain()
    {
        System.Console.WriteLine("scene Main");
        // Sounds gives the root one AudioSource child per name, in the array's order. The audio
        // script is added after those children exist.
        Sounds("Audio_SFX", SfxNames).AddComponent<Audio_SFX>();
        Sounds("Audio_Voice", VoiceNames).AddComponent<Audio_Voice>();
        Obj("Audio_BGM", null, null, true, typeof(Audio_BGM));

        // The MainCamera tag matters: BuildMine, reached through BuildPanels further down, looks
        // the camera up by this tag to parent the MinePad. So the camera has to be created before
        // BuildPanels runs.
        var cam = Obj("Main Camera", null, "MainCamera", true, typeof(Camera), typeof(CameraMove), typeof(CameraShake));
        cam.transform.position = new Vector3(-2f, 2f, -27f);
        // Canvas() already holds a hidden internet popup as child 0. Every UI element below is
        // parented to its transform.
        var canvas = Canvas();
        var ui = canvas.transform;

        // ---- bars, pools and effects ----
        HPBarController HpBar(string name)
        {
            // The hero and monster bars come out identical: the HP label as child 0, HPSlider as
            // child 1 and HPSlider_Late as child 2.
            var bar = UI(name, ui, typeof(HPBarController)).GetComponent<HPBarController>();
            bar.tx = Label("HP", bar.transform);
            bar.HPSlider = Bar("HPSlider", bar.transform);
            bar.HPSlider_Late = Bar("HPSlider_Late", bar.transform);
            return bar;
        }
        var heroBar = HpBar("Player_HPBar");
        // One monster bar serves all five enemies, the turret and the Manager.
        var monsterBar = HpBar("Monster_HPBar");
        var expBar = UI("Exp_Bar", ui, typeof(ExpBarController)).GetComponent<ExpBarController>();
        // HPGO takes the slider's GameObject, not the Slider component.
        expBar.HPGO = Bar("ExpSlider", expBar.transform).gameObject;
        var stageStep = UI("StageStep", ui, typeof(StageProgress));
        // Step1..Step5 are made in order, so child index i holds Step(i + 1).
        for (int i = 0; i < 5; i++) UI("Step" + (i + 1), stageStep.transform);

        GameObject TextPool(string name, Transform parent)
        {
            var pool = Obj(name, parent);
            // The ten Damaged_Display children all share one name and differ only by child index
            // 0..9. SXX and BXX are set to the same pair on each of them.
            for (int i = 0; i < 10; i++)
            {
                var number = Obj("Damaged_Display", pool.transform, null, true, typeof(TextMesh), typeof(Damaged_Display)).GetComponent<Damaged_Display>();
                number.SXX = -0.3f;
                number.BXX = 0.3f;
            }
            return pool;
        }
        // This root pool has no parent and is shared by the hero and all five monsters. The turret
        // gets a separate pool of its own.
        var textSet = TextPool("TextSet", null);

        GameObject Effect(string name, int skeletons)
        {
            var effect = Obj(name);
            // Children are named name + "_Ani" + index, so CoinEffect, with two, gets
            // CoinEffect_Ani0 and CoinEffect_Ani1, each with its own effects skeleton.
            for (int i = 0; i < skeletons; i++) Skeleton(Obj(name + "_Ani" + i, effect.transform), "effects");
            return effect;
        }
        var blood = Effect("BloodEffect", 1);
        var spark = Effect("SparkEffect", 1);
        var coin = Effect("CoinEffect", 2);
        var skillRStone = Obj("Skill_R_Stone");
        // The stone and the scar carry their skeleton on the object itself rather than on a child.
        Skeleton(skillRStone, "effects");
        var skillRScar = Obj("Skill_R_Scar");
        Skeleton(skillRScar, "effects");

        // ---- the hero: child 0 its skeleton, child 3 the PlayerCol box ----
        var hero = Obj("Player", null, "Player", true, typeof(PlayerAI), typeof(SpineAnimation_Player));
        // The Player's own box is solid (not a trigger), while the FrontAttackBox below is a
        // trigger.
        Box(hero, new Vector3(2f, 2f, 2f), false);
        // Creation order fixes the child indexes: Skeleton 0, FrontAttackBox 1, TurretHitedEffect
        // 2, PlayerCol 3. Inserting a child earlier would shift PlayerCol off index 3.
        var heroSkeleton = Skeleton(Obj("Skeleton", hero.transform), "hero");
        // "Basic" is also the first entry of SkinNames.
        heroSkeleton.initialSkinName = "Basic";
        var frontBox = Obj("FrontAttackBox", hero.transform, "AttackBox", true, typeof(AttackBox));
        // The attack box sits 1.5 units ahead of the hero on local x.
        frontBox.transform.localPosition = new Vector3(1.5f, 0f, 0f);
        Box(frontBox, new Vector3(2f, 2f, 2f), true);
        // It is switched off only after its collider is added, so it starts disabled.
        frontBox.SetActive(false);
        // This object gets its skeleton further down, when PlayerAI's Bullet fields are set;
        // creating it here keeps the child order.
        var turretHitEffect = Obj("TurretHitedEffect", hero.transform);
        var playerCol = Obj("PlayerCol", hero.transform, "PlayerCol");
        Box(playerCol, new Vector3(2f, 2f, 2f), false);

        // ---- the passive bleed marks ----
        var passive = Obj("Passive_Blooding", null, null, true, typeof(Passive_Blooding)).GetComponent<Passive_Blooding>();
        passive.Cam = cam;
        // Range(1, 5) yields 1..5, so the array index 0..4 holds BloodGO1..BloodGO5. ToArray runs
        // the creation at once, so the marks take children 0..4 and the images 5..9 of
        // Passive_Blooding.
        passive.bloodGO = Enumerable.Range(1, 5).Select(i => Obj("BloodGO" + i, passive.transform)).ToArray();
        passive.bloodImage = Enumerable.Range(1, 5).Select(i => Obj("BloodImage" + i, passive.transform)).ToArray();
        passive.Effect_R_5Stack = Obj("Effect_R_5Stack", passive.transform);
        // Effect_R_5Stack ends up with Particle as child 0 and Skeleton as child 1.
        Obj("Particle", passive.Effect_R_5Stack.transform, null, true, typeof(ParticleSystem));
        Skeleton(Obj("Skeleton", passive.Effect_R_5Stack.transform), "effects");
        passive.PassivePForenemy = Obj("PassivePForenemy", passive.transform);
        // Stackvalue hangs on the canvas, not under Passive_Blooding.
        passive.Stackvalue = Label("Stackvalue", ui);

        // ---- item markers shared by the hero and the monsters ----
        // The code switches each marker on only when its effect starts, so each starts off.
        var deadMansPlate = Off(Picture("Dead_Mans_Plate", ui));
        var warmogsImage = Off(Picture("Warmogs_Armor_Image", ui));
        var serratedDirk = Off(Picture("Serrated_Dirk", ui));
        // Off only disables an Image component and leaves its object active, whereas Hidden
        // deactivates the whole object.
        var blackCleaver = Hidden(Obj("Black_Cleaver"));
        var wardensMail = Hidden(Obj("State_Wardens_mail"));
        // stack5 starts active and is shared by the monsters and the turret.
        var stack5 = Obj("stack5");
        // This single icon object and its Image go to every enemy and to the turret.
        var debuffIcon = UI("SkillImageE", ui, typeof(Image));

        // ---- the five monsters: child 0 the skeleton, child 1 the EnemyCol box ----
        for (int n = 1; n <= 5; n++)
        {
            var enemy = Obj("Enemy" + n, null, "Enemy", true, typeof(EnemyAI), typeof(SpineAnimation_Enemy), typeof(Rigidbody));
            // x = 6n + 2, so Enemy1 stands at 8 and Enemy5 at 32, six units apart. The turret
            // later takes x = 8 as well.
            enemy.transform.position = new Vector3(6f * n + 2f, 0f, 0f);
            // Children of each enemy come out as Skeleton 0, EnemyCol 1, ps 2. The skeleton object
            // is lowered half a unit and gets its SkeletonAnimation only when anim.Skel_This is
            // set.
            var skeleton = Obj("Skeleton", enemy.transform, null, true, typeof(ShakeObject));
            skeleton.transform.localPosition = new Vector3(0f, -0.5f, 0f);
            var col = Obj("EnemyCol", enemy.transform, "EnemyCol");
            // The monster's box is narrower on x than the hero's (1 against 2) and is a trigger.
            Box(col, new Vector3(1f, 2f, 2f), true);
            var ai = enemy.GetComponent<EnemyAI>();
            ai.Player = hero;
            ai.TextSet = textSet;
            ai.Hp_Bar = monsterBar.gameObject;
            ai.Black_Cleaver = blackCleaver;
            ai.State_Wardens_mail = wardensMail;
            ai.stack5 = stack5;
            ai.ps = Obj("ps", enemy.transform, null, true, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            ai.Serrated_Dirk = serratedDirk;
            ai.SkillImageGO = debuffIcon;
            ai.SkillImageE = debuffIcon.GetComponent<Image>();
            // Each enemy adds its own SkillOutlineImageE under the shared icon. The icon therefore
            // ends with five same-named children, each enemy's field pointing at its own.
            ai.SkillOutlineImageE = Picture("SkillOutlineImageE", debuffIcon.transform);
            ai.BloodEffect_Ani = blood;
            ai.SparkEffect_Ani = spark;
            ai.CoinEffect_Ani = coin;
            var anim = enemy.GetComponent<SpineAnimation_Enemy>();
            // The skeleton lands on the same child that holds ShakeObject.
            anim.Skel_This = Skeleton(skeleton, "monster");
            anim.ThisAniEnemyAI = ai;
            anim.State_Wardens_mail = wardensMail;
        }

        // ---- the turret and its bullet, off until a rank battle ----
        var bullet = Obj("TurretBullet", null, "Bullet");
        // The bullet's trigger box and its skeleton sit on the bullet object itself, and it is
        // switched off only once both are added.
        Box(bullet, new Vector3(0.5f, 0.5f, 2f), true);
        var bulletSkeleton = Skeleton(bullet, "effects");
        bullet.SetActive(false);
        var turret = Obj("Turret", null, "Turret", true, typeof(TurretAI), typeof(SpineAnimation_Turret));
        turret.transform.position = new Vector3(8f, 0f, 0f);
        // Unlike the enemies, whose box is on an EnemyCol child, the turret's trigger box is on
        // its root.
        Box(turret, new Vector3(1f, 2f, 2f), true);
        var turretSkeleton = Obj("Skeleton", turret.transform, null, true, typeof(ShakeObject));
        turretSkeleton.transform.localPosition = new Vector3(0f, -0.5f, 0f);
        var turretAI = turret.GetComponent<TurretAI>();
        turretAI.Player = hero;
        // This is a second ten-number pool, parented under the turret instead of shared with the
        // monsters.
        turretAI.TextSet = TextPool("TextSet", turret.transform);
        turretAI.Hp_Bar = monsterBar.gameObject;
        turretAI.Black_Cleaver = blackCleaver;
        turretAI.stack5 = stack5;
        turretAI.ps = Obj("ps", turret.transform, null, true, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        turretAI.Serrated_Dirk = serratedDirk;
        turretAI.turretBullet = bullet;
        // turretBullet takes the bullet object, Bullet its SkeletonAnimation.
        turretAI.Bullet = bulletSkeleton;
        turretAI.SkillImageGO = debuffIcon;
        turretAI.SkillImageE = debuffIcon.GetComponent<Image>();
        // The turret's outline image hangs under the turret, not under the shared icon.
        turretAI.SkillOutlineImageE = Picture("SkillOutlineImageE", turret.transform);
        turretAI.BloodEffect_Ani = blood;
        turretAI.SparkEffect_Ani = spark;
        turretAI.CoinEffect_Ani = coin;
        var turretAnim = turret.GetComponent<SpineAnimation_Turret>();
        turretAnim.Skel_This = Skeleton(turretSkeleton, "turret");
        turretAnim.ThisAniTurretAI = turretAI;
        // The turret is deactivated only after all its fields are filled.
        turret.SetActive(false);

        // ---- the hero's fields ----
        var player = hero.GetComponent<PlayerAI>();
        player.Turret = turret;
        player.Hp_Bar = heroBar.gameObject;
        player.TextSet = textSet;
        player.FrontAttackBox = frontBox;
        player.Bullet = turretHitEffect;
        // BulletAni is the skeleton added now to the TurretHitedEffect object held in Bullet.
        player.BulletAni = Skeleton(turretHitEffect, "effects");
        player.passiveBlood = passive.gameObject;
        player.Dead_Mans_PlateGo = deadMansPlate;
        // Sheen is set here, before BuildPanels, because each skill button there copies PlayerAI's
        // Sheen; built later, it would copy null.
        player.Sheen = Off(Picture("Sheen", ui));
        player.Serrated_Dirk = serratedDirk;
        // The barrier objects start hidden, while their fill bars and value labels are created
        // active on the canvas.
        player.DariusBarrier85L_Solari = Hidden(Obj("DariusBarrier85L_Solari"));
        player.IM_DariusBarrier85L_Solari = Bar("IM_DariusBarrier85L_Solari", ui);
        player.BarrierValueL_Solari = Label("BarrierValueL_Solari", ui);
        player.DariusBarrier85H_Sterak = Hidden(Obj("DariusBarrier85H_Sterak"));
        player.IM_DariusBarrier85H_Sterak = Bar("IM_DariusBarrier85H_Sterak", ui);
        player.DariusBarrier85L_Sterak = Hidden(Obj("DariusBarrier85L_Sterak"));
        player.IM_DariusBarrier85L_Sterak = Bar("IM_DariusBarrier85L_Sterak", ui);
        player.BarrierValueH_Sterak = Label("BarrierValueH_Sterak", ui);
        player.BarrierValueL_Sterak = Label("BarrierValueL_Sterak", ui);
        player.Solari_CoolImage = Off(Picture("Solari_CoolImage", ui));
        player.Solari_OutlineImage = Picture("Solari_OutlineImage", ui);
        player.Sterak_CoolImage = Off(Picture("Sterak_CoolImage", ui));
        player.Sterak_OutlineImage = Picture("Sterak_OutlineImage", ui);
        // This is the same StageStep object that Manager receives.
        player.stagestep = stageStep;
        player.bule_Backimage = Picture("bule_Backimage", ui);
        player.blue_CoolImage = Picture("blue_CoolImage", ui);
        player.blue_OutlineImage = Picture("blue_OutlineImage", ui);
        player.blue_Text = Label("blue_Text", ui);
        var heroAnim = hero.GetComponent<SpineAnimation_Player>();
        heroAnim.PassiveGo = passive.gameObject;
        heroAnim.Warmogs_Armor_Image = warmogsImage;
        heroAnim.Skill_R_Stone = skillRStone;
        heroAnim.Skill_R_Scar = skillRScar;
        heroAnim.Dead_Mans_Plate = deadMansPlate.gameObject;
        var attackBox = frontBox.GetComponent<AttackBox>();
        attackBox.camera = cam;
        attackBox.passiveBlood = passive.gameObject;
        // The camera follows the hero object with the speed and offsets set below.
        var follow = cam.GetComponent<CameraMove>();
        follow.Player = hero;
        follow.CameraSpeed = 2f;
        follow.YO = 2f;
        follow.ZO = 2f;

        // With no parent, localPosition here is the world position; the same holds for the two sea
        // layers.
        var blackOut = Obj("BlackOut");
        blackOut.transform.localPosition = new Vector3(20f, 0f, 10f);
        // The in-game touch block starts hidden.
        var touchBlock = Hidden(UI("TouchBlock_Ingame", ui));
        var seaBehind = Obj("Sea_SkyBehind", null, null, true, typeof(Sea_SkyBehind_Rotation));
        seaBehind.transform.localPosition = new Vector3(0f, 3.62f, 7f);
        var seaFront = Obj("Sea_SkyFront", null, null, true, typeof(Sea_SkyFront_Rotation));
        seaFront.transform.localPosition = new Vector3(1f, 2.825f, 5f);

        // ---- the panels: every row active when DataController wakes ----
        var panels = BuildPanels(ui, hero, heroSkeleton);

        // ---- DataController with the rank manager and the rewarded video on the same object ----
        var dcObject = Obj("DataController", null, null, true, typeof(DataController), typeof(BattleTier_Manager), typeof(GoogleAdVideo));
        var dc = dcObject.GetComponent<DataController>();
        // All four labels sit directly on the canvas.
        dc.UIgold = Label("UIgold", ui);
        dc.UIbp = Label("UIbp", ui);
        dc.UIrp = Label("UIrp", ui);
        dc.FinalValue = Label("FinalValue", ui);
        dc.hp_bar = heroBar.gameObject;
        dc.SkillOGBox = panels.skillBox;
        dc.Exp_Bar = expBar.gameObject;
        dc.Level_Text = Label("Level_Text", ui);
        dc.Effect_LevelUp = Obj("Effect_LevelUp");
        // The level-up effect carries its skeleton on the same object.
        dc.SA_LevelUp = Skeleton(dc.Effect_LevelUp, "effects");
        dc.Player = hero;
        // The away-time popup starts hidden. ACCImage, ACCPercent and GoldAmount are its children,
        // and AwayPopup reads the popup and the last two.
        dc.reconnectGoldpopup = Hidden(UI("reconnectGoldpopup", ui));
        dc.ACCImage = Picture("ACCImage", dc.reconnectGoldpopup.transform);
        dc.ACCPercent = Label("ACCPercent", dc.reconnectGoldpopup.transform);
        dc.GoldAmount = Label("GoldAmount", dc.reconnectGoldpopup.transform);
        // The rows come in the order R, E, W, Q, P, so su1 is R and su5 is P.
        dc.su1 = panels.skills[0];
        dc.su2 = panels.skills[1];
        dc.su3 = panels.skills[2];
        dc.su4 = panels.skills[3];
        dc.su5 = panels.skills[4];
        // BattleTier_Manager lives on the DataController object itself.
        var tiers = dcObject.GetComponent<BattleTier_Manager>();
        tiers.Stat_tierText = Label("Stat_tierText", ui);
        tiers.Stat_tierImage = Picture("Stat_tierImage", ui);
        // The rank check popup starts hidden, with its text and image as children.
        tiers.tierCheck_Popup = Hidden(UI("tierCheck_Popup", ui));
        tiers.Popup_tierText = Label("Popup_tierText", tiers.tierCheck_Popup.transform);
        tiers.Popup_tirImage = Picture("Popup_tirImage", tiers.tierCheck_Popup.transform);
        var video = dcObject.GetComponent<GoogleAdVideo>();
        // The video shares the reward popup with the floating box, and its bp, rp and amount label
        // are added under that popup.
        video.popupwindow = panels.rewardPopup;
        video.bp = UI("bp", panels.rewardPopup.transform);
        video.rp = UI("rp", panels.rewardPopup.transform);
        video.GainAmount_Text = Label("GainAmount_Text", panels.rewardPopup.transform);
        // The turret and the floating box were made before DataController, so their back
        // references are filled only now.
        turretAI.datacontroller = dcObject;
        panels.floating.Datacontroller_ = dcObject;

        // ---- Manager last: its Awake already drives the monsters, bars and StageStep ----
        var manager = Obj("Manager", null, null, true, typeof(Manager)).GetComponent<Manager>();
        manager.StageUI = Label("StageUI", ui);
        manager.StageStep = stageStep;
        manager.Monster_Hp_Bar = monsterBar.gameObject;
        // The stage label, bars and turret references below are handed to Manager directly.
        manager.SmogSpeed = 10f;
        // Both turret fields get the same object.
        manager.turret = turret;
        manager.Turret = turret;
        manager.Bullet = bullet;
        manager.TouchBlock_Ingame = touchBlock;
        manager.BlackOut = blackOut;
        manager.passivego = passive.gameObject;
    }

    // What the away-time popup shows, for the host's log.
    public static string AwayPopup()
    {
        // In the Login scene no DataController exists, and && stops before reconnectGoldpopup is
        // read. A null result, also returned while the popup is hidden, lets Program print a line
        // only when the text changes.
        var dc = Object.FindObjectOfType<DataController>();
        return dc != null && dc.reconnectGoldpopup.activeSelf ? $"away-time popup: gold {dc.GoldAmount.text} ({dc.ACCPercent.text})" : null;
    }
}
