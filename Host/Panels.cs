// The Main scene's panels: skill buttons, upgrade rows, item slots, rank buttons, skin cards, the
// mine, the floating reward box, menu tabs, game speed and stage jump. All active at load, as
// DataController finds the rows when it wakes. The scene's buttons are not built: a tap is a call
// of the handler the button names.
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    struct PanelRefs
    {
        public GameObject skillBox, rewardPopup;
        public SkillUpButton[] skills;
        public Floating_Item floating;
    }

    static PanelRefs BuildPanels(Transform ui, GameObject hero, SkeletonAnimation heroSkeleton)
    {
        var refs = new PanelRefs();

        // Skill buttons: child 0 holds the icon, the outline (Image + Outline) and the cool image.
        foreach (string key in new[] { "Q", "W", "E", "R" })
        {
            var button = UI("SkillButton_" + key, ui, typeof(SkillSet));
            var frame = UI("Frame", button.transform);
            Picture("Icon", frame.transform);
            UI("Outline", frame.transform, typeof(Image), typeof(Outline)).GetComponent<Outline>().enabled = false;
            Picture("Cool", frame.transform);
            Label("LevelLimit", button.transform);
            button.GetComponent<SkillSet>().SheenStatePlayer = hero.GetComponent<PlayerAI>().Sheen;
        }

        // Skill upgrade rows under SkillOGBox, in the order DataController's su1..su5 take them.
        refs.skillBox = UI("SkillOGBox", ui);
        refs.skills = new[] { "R", "E", "W", "Q", "P" }.Select(key =>
        {
            var row = UI("SkillUpgrader_" + key, refs.skillBox.transform, typeof(SkillUpButton)).GetComponent<SkillUpButton>();
            row.UILevelDisplay = Label("Level", row.transform);
            row.UIDamageDisplay = Label("Damage", row.transform);
            row.CostDisplay = Label("Cost", row.transform);
            row.RemainSkillLevel = Label("RemainSkillLevel", row.transform);
            // P is always open; only the other rows start behind their lock.
            row.LockButton = UI("LockButton", row.transform);
            if (key == "P") row.LockButton.SetActive(false);
            row.FullLevel = Hidden(UI("FullLevel", row.transform));
            row.SkillImage = Picture("SkillImage", row.transform);
            return row;
        }).ToArray();

        // The weapon viewer: child 0..4 the basic weapon in each skin, then one image for each other weapon.
        var weaponViewer = UI("WeaponViewer", ui, typeof(WeaponImageSetactiveFasle));
        for (int i = 0; i < WeaponNames.Length + 4; i++) Picture("WeaponImage" + i, weaponViewer.transform);
        var weaponName = Label("WeaponName", ui);

        // Weapon rows: children 0..5 the row's labels and marks, child 6 its "use" button.
        var weapons = UI("WeaponPanel", ui);
        for (int k = 1; k <= WeaponNames.Length; k++)
        {
            var row = UI($"WeaponButton ({k})", weapons.transform, typeof(PowerUpButton)).GetComponent<PowerUpButton>();
            row.ObjectNumber = k;
            row.Image_unlocked = Picture("Image_unlocked", row.transform);
            row.Image_Coin = Picture("Image_Coin", row.transform);
            row.UnlockedMark = UI("UnlockedMark", row.transform);
            row.UIPowerDisplay = Label("Power", row.transform);
            row.LevelPowerDisplay = Label("Level", row.transform);
            row.UIgolds = Label("Cost", row.transform);
            var use = UI("WeaponUsing", row.transform, typeof(Image), typeof(Button_WeaponUsing)).GetComponent<Button_WeaponUsing>();
            Label("UseText", use.transform);
            Picture("WeaponImage", use.transform);
            use.ConfirmBuy = row.gameObject;
            use.WeaponViewer = weaponViewer;
            use.PlayerSpineAnimation = heroSkeleton;
            use.WeaponName = weaponName;
            use.usingname = WeaponNames[k - 1];
        }

        var defence = UI("DeffencePanel", ui);
        for (int k = 1; k <= 3; k++)
        {
            var row = UI($"DeffenceButton ({k})", defence.transform, typeof(DeffenceUpButton)).GetComponent<DeffenceUpButton>();
            row.ObjectNumber = k;
            row.UILevelDisplay = Label("Level", row.transform);
            row.UIDeffenceDisplay = Label("Deffence", row.transform);
            row.UIHealthPointDisplay = Label("Health", row.transform);
            row.CostDisplay = Label("Cost", row.transform);
        }

        var stats = UI("StatPanel", ui);
        foreach (string name in new[] { "Char_Pow", "Char_Def", "Char_Hp", "Char_CriPow", "Char_CriPer", "Char_Move" })
        {
            var row = UI(name, stats.transform, typeof(CharStatUpButton)).GetComponent<CharStatUpButton>();
            row.CostText = Label("Cost", row.transform);
            row.UIStatLevel = Label("Level", row.transform);
            row.UIStatValue = Label("Value", row.transform);
        }

        // Item draw: the slots are children of the panel, their buttons children of the slots.
        var items = UI("Item_ByLot", ui, typeof(Item_ByLot), typeof(GoodsHierarchy)).GetComponent<Item_ByLot>();
        items.Player = hero;
        var slotImages = new Image[3];
        var slotNames = new Text[3];
        var slotInfos = new Text[3];
        var emptySigns = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            var slot = UI("Item_Slot_" + (i + 1), items.transform);
            UI("By_lot_Rp", slot.transform, typeof(By_lot_button));
            UI("By_lot_Bp", slot.transform, typeof(By_lot_button));
            slotImages[i] = Picture("Item_Image", slot.transform);
            slotNames[i] = Label("Item_Name", slot.transform);
            slotInfos[i] = Label("Info", slot.transform);
            emptySigns[i] = Label("Item_Emptysign", slot.transform);
        }
        (items.Slot1_Item_Image, items.Slot2_Item_Image, items.Slot3_Item_Image) = (slotImages[0], slotImages[1], slotImages[2]);
        (items.Slot1_Item_Name, items.Slot2_Item_Name, items.Slot3_Item_Name) = (slotNames[0], slotNames[1], slotNames[2]);
        (items.Slot1_Info, items.Slot2_Info, items.Slot3_Info) = (slotInfos[0], slotInfos[1], slotInfos[2]);
        (items.Item_Emptysign1, items.Item_Emptysign2, items.Item_Emptysign3) = (emptySigns[0], emptySigns[1], emptySigns[2]);
        items.BuyToConfirmPanal = Hidden(UI("BuyToConfirmPanal", ui));
        items.BuyToConfirmText = Label("BuyToConfirmText", items.BuyToConfirmPanal.transform);
        items.Popup_Cost_Not_enough = Hidden(UI("Popup_Cost_Not_enough", ui));
        items.Popup_Text = Label("Popup_Text", items.Popup_Cost_Not_enough.transform);
        items.ACCGreenActive = Hidden(UI("ACCGreenActive", ui));
        items.ACCGreenImage = Picture("ACCGreenImage", items.ACCGreenActive.transform);
        items.ACCBlueActive = Hidden(UI("ACCBlueActive", ui));
        items.Serrated_Dirk = Hidden(UI("Item_Serrated_Dirk", ui));
        items.Sheen = Hidden(UI("Item_Sheen", ui));
        items.Warmogs_Armor = Hidden(UI("Item_Warmogs_Armor", ui));
        items.Thornmail = Hidden(UI("Item_Thornmail", ui));
        items.Sunfire_Cape = Hidden(UI("Item_Sunfire_Cape", ui));
        items.Solari = Hidden(UI("Item_Solari", ui));
        items.Dead_Mans_Plate = Hidden(UI("Item_Dead_Mans_Plate", ui));
        items.Sterak = Hidden(UI("Item_Sterak", ui));

        // The rank popup holds the nine rank buttons; children 2, 5, 8, 10 and 11 are read.
        var rankPopup = Hidden(UI("TurretBattleSellet", ui));
        foreach (string name in TierNames)
        {
            var tier = UI(name, rankPopup.transform, typeof(BattleButton)).GetComponent<BattleButton>();
            for (int c = 0; c < 12; c++)
                UI("Part" + c, tier.transform, c == 5 || c == 8 || c == 10 ? typeof(Text) : typeof(Image));
            tier.ImageBP = UI("ImageBP", tier.transform);
            tier.ImageRP = UI("ImageRP", tier.transform);
            tier.BattlePopup = rankPopup;
        }

        // Skin cards: child 1 of each card is its preview.
        var skins = UI("Skin_Set", ui, typeof(Skin_Set), typeof(GoodsHierarchy)).GetComponent<Skin_Set>();
        skins.SkinSet = new GameObject[5];
        skins.Sellected_Frame = new GameObject[5];
        skins.Riot_icon = new GameObject[5];
        skins.Riot_cost = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            var card = UI("UI_Darius_Skin_" + SkinNames[i], skins.transform);
            skins.SkinSet[i] = card;
            skins.Sellected_Frame[i] = Hidden(UI("Sellected_Frame", card.transform));
            Graphic(UI("Preview", card.transform), "ui").color = new Color(0.3f, 0.3f, 0.3f);
            skins.Riot_icon[i] = UI("Riot_icon", card.transform);
            skins.Riot_cost[i] = UI("Riot_cost", card.transform);
        }
        skins.InPlayerSkin = heroSkeleton;
        skins.WeaponViewer = weaponViewer;
        skins.DeffenceSkinViewer = Graphic(UI("DeffenceSkinViewer", ui), "hero", "Basic");
        skins.Sellected = new bool[5];
        skins.buyed = new bool[5];
        skins.RPcost = new long[] { 0, 500, 1000, 1500, 2000 };
        skins.AYS = Hidden(UI("AYS", ui));

        BuildMine(ui);

        // The floating reward box and its popup, which the rewarded video shares.
        refs.rewardPopup = Hidden(UI("Popup_Reward", ui));
        var box = UI("Floating_Item", ui, typeof(Floating_Item)).GetComponent<Floating_Item>();
        box.floating_GO_UD = UI("floating_GO_UD", box.transform);
        box.floating_GO_Side = UI("floating_GO_Side", box.floating_GO_UD.transform);
        // The box bobs between Uvec3 above and Dvec3 below and drifts toward target at its side.
        box.target = UI("target", box.transform);
        box.target.transform.localPosition = new Vector3(5f, 0f, 0f);
        box.Uvec3 = UI("Uvec3", box.transform);
        box.Uvec3.transform.localPosition = new Vector3(0f, 1f, 0f);
        box.Dvec3 = UI("Dvec3", box.transform);
        box.Dvec3.transform.localPosition = new Vector3(0f, -1f, 0f);
        box.PS_bp = UI("PS_bp", box.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        box.PS_rp = UI("PS_rp", box.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        box.popup = refs.rewardPopup;
        refs.floating = box;
        Obj("GoogleAdmob", null, null, true, typeof(GoogleAdmob));

        // Menu tabs; Menu_Battle(AI) opens the rank popup, or only NotOver while a battle is on.
        foreach (string name in new[] { "Menu_Stat", "Menu_Weapon", "Menu_Item", "Menu_Battle(AI)", "Menu_Skin" })
        {
            var tab = UI(name, ui, typeof(Image), typeof(Button_ImageChange)).GetComponent<Button_ImageChange>();
            Label("Text", tab.transform);
            if (name != "Menu_Battle(AI)") continue;
            tab.NotOver = Hidden(UI("NotOver", ui));
            tab.TurretBattleSellet = rankPopup;
        }

        var speed = UI("SpeedSetting", ui, typeof(Slider), typeof(SpeedSetting));
        speed.GetComponent<Slider>().value = 1f;
        foreach (string stage in new[] { "1", "30", "60" }) UI(stage, ui, typeof(Stagejump));

        var chase = Obj("ChaseBullet", null, null, true, typeof(ChaseBulletScript)).GetComponent<ChaseBulletScript>();
        chase.target = hero.transform;
        chase.moveSpeed = 5f;
        chase.rotSpeed = 5f;
        return refs;
    }

    // The mine, far below the battle so its boxes meet nothing there. Under its root: child 0 the
    // stone, child 4 the rock skeleton, child 5 ten sparks, child 6 the three counters then thirty
    // goods. The "MinePad" that a touch's ray meets rides in front of the camera.
    static void BuildMine(Transform ui)
    {
        var mine = UI("Mine", ui, typeof(AdjectScreenSiveToRectTransform));
        mine.transform.localPosition = new Vector3(0f, -10000f, 0f);
        var stone = UI("MineStone", mine.transform, typeof(MineStone)).GetComponent<MineStone>();
        for (int i = 1; i <= 3; i++) UI("Decor" + i, mine.transform);
        Graphic(UI("Rock", mine.transform), "ui");
        var sparks = UI("Sparks", mine.transform);
        for (int i = 0; i < 10; i++) Graphic(Hidden(UI("Spark" + i, sparks.transform)), "ui");
        var goods = UI("Goods", mine.transform);
        GameObject Counter(string name, float x)
        {
            var counter = UI(name, goods.transform, typeof(MineGoodsScript));
            counter.transform.localPosition = new Vector3(x, 1200f, 0f);
            Box(counter, new Vector3(60f, 60f, 10f), true);
            return counter;
        }
        stone.Tartget_G = Counter("Tartget_G", 100f);
        stone.Tartget_B = Counter("Tartget_B", 300f);
        stone.Tartget_R = Counter("Tartget_R", 500f);
        for (int i = 0; i < 30; i++)
        {
            var good = UI("Good" + i, goods.transform, typeof(MineGoods_Firstpos));
            good.tag = "Mine_Goods";
            Graphic(good, "ui");
            Box(good, new Vector3(40f, 40f, 10f), false);
            good.SetActive(false);
        }
        var pad = Obj("MinePad", GameObject.FindWithTag("MainCamera").transform, "MinePad");
        pad.transform.localPosition = new Vector3(0f, 0f, 10f);
        Box(pad, new Vector3(100f, 100f, 0.1f), false);
    }
}
