// The host's scene builders: what the Login and Main scenes hold, built in code. Only the objects,
// names, tags, child order and inspector fields that the scripts in src/ read, and the positions,
// sizes and speeds that gameplay needs. Nothing for looks.
using System;
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Sounds makes one AudioSource child per entry, in this order, so a name's index is its child
    /// index under Audio_SFX (33 entries).
    /// </summary>
    static readonly string[] SfxNames =
    {
        "Attack1", "Attack2", "Attack3", "AttackCri", "AttackSwing1", "AttackSwing2", "CoinGain1", "CoinGain2",
        "LevelUp", "Item_Deadman", "Item_GreenActive", "Item_Solari", "Item_Sterak", "MonsterAttack", "MonsterDead",
        "SkillE_Hit", "SkillE_Swing", "SkillQ_Hit", "SkillQ_Swing", "SkillR_Hit", "SkillR_Swing", "SkillW_Hit",
        "SkillW_Swing", "Stone_Hit", "TurretAttack1", "TurretAttack2", "TurretAttack3", "TurretDie", "TurretHited1",
        "TurretHited2", "TurretHited3", "ItemByLot", "PickAxe1",
    };
    /// <summary>
    /// The same rule holds under Audio_Voice (13 entries).
    /// </summary>
    static readonly string[] VoiceNames =
    {
        "Attack_Cri", "DeadSound1", "DeadSound2", "DeadSound3", "DeadSound4", "Skill_Q1", "Skill_Q2", "Skill_Q3",
        "Skill_R1", "Skill_R2", "Skill_W1", "Skill_W2", "Skill_W3",
    };
    /// <summary>
    /// BuildPanels makes one weapon row per name, with usingname taken from index k - 1. The viewer
    /// gets Length + 4 images, 8 with four names.
    /// </summary>
    public static readonly string[] WeaponNames = { "Basic", "Garen", "Jax", "Olaf" };
    /// <summary>
    /// There are five names, matching the five skin cards, the five-slot arrays and the five RPcost
    /// values.
    /// </summary>
    public static readonly string[] SkinNames = { "Basic", "Bioforge", "DunkMaster", "Lord", "WoadKing" };
    /// <summary>
    /// BuildPanels makes one BattleButton per entry, in this order, under the rank popup.
    /// </summary>
    public static readonly string[] TierNames =
    {
        "UI_Tier_Bronze_3", "UI_Tier_Bronze_2", "UI_Tier_Bronze_1", "UI_Tier_Silver_3", "UI_Tier_Silver_2",
        "UI_Tier_Silver_1", "UI_Tier_Gold_3", "UI_Tier_Gold_2", "UI_Tier_Gold_1",
    };

    // Registers the scene builders and loads the first scene, Login, as the player does (tests
    // may start from Main).
    public static void Start(string first = "Login")
    {
        // Both builders are registered on every call, so the Login scene can later load Main by
        // name.
        SceneManager.Builders["Login"] = BuildLogin;
        SceneManager.Builders["Main"] = BuildMain;
        Engine.BeginScene();
        SceneManager.Builders[first]();
        Engine.EndScene();
    }

    public static string Status()
    {
        var dc = UnityEngine.Object.FindObjectOfType<DataController>();
        var manager = UnityEngine.Object.FindObjectOfType<Manager>();
        // Both objects exist only in Main, so Login shows just the time and the scene.
        if (dc == null || manager == null) return $"[{Time.time:F0}s] (Login)";
        // RoundNumber is shown plus one, so a RoundNumber of 0 prints as round 1.
        return $"[{Time.time:F0}s] stage {manager.Stage} round {manager.RoundNumber + 1} hp {dc.NowHP}/{dc.HealthPoint} " +
               $"level {dc.Level} exp {dc.nowExp} gold {dc.gold} bp {dc.bp} rp {dc.rp}";
    }

    // ---- helpers ----
    static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true, params Type[] types)
    {
        // Transform always comes first in the list, ahead of the requested types.
        var go = new GameObject(name, new[] { typeof(Transform) }.Concat(types).ToArray());
        go.transform.parent = parent;
        if (tag != null) go.tag = tag;
        // Inactive objects are switched off only after all their components are added.
        if (!active) go.SetActive(false);
        return go;
    }

    static GameObject UI(string name, Transform parent, params Type[] types)
    {
        // UI objects get a RectTransform and take no tag or active flag; callers wrap them in
        // Hidden instead.
        var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray());
        go.transform.parent = parent;
        return go;
    }

    static Text Label(string name, Transform parent) => UI(name, parent, typeof(Text)).GetComponent<Text>();
    static Image Picture(string name, Transform parent) => UI(name, parent, typeof(Image)).GetComponent<Image>();
    static Slider Bar(string name, Transform parent) => UI(name, parent, typeof(Slider)).GetComponent<Slider>();
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
    static Image Off(Image image) { image.enabled = false; return image; }

    /// <summary>
    /// Skeleton data is read from the Skeletons folder beside the executable, so "hero" resolves to
    /// Skeletons/hero.json. Each call creates a new asset.
    /// </summary>
    static SkeletonDataAsset Data(string name) =>
        new SkeletonDataAsset(Path.Combine(AppContext.BaseDirectory, "Skeletons", name + ".json"));

    static SkeletonAnimation Skeleton(GameObject go, string data)
    {
        var sa = go.AddComponent<SkeletonAnimation>();
        sa.skeletonDataAsset = Data(data);
        return sa;
    }

    static SkeletonGraphic Graphic(GameObject go, string data, string skin = null)
    {
        var sg = go.AddComponent<SkeletonGraphic>();
        sg.skeletonDataAsset = Data(data);
        // Skin stays null unless a caller passes one.
        sg.initialSkinName = skin;
        return sg;
    }

    static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
    {
        // The collider keeps its default center; only size and the trigger flag are set.
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Sounds(string name, string[] clips)
    {
        var root = Obj(name);
        foreach (string clip in clips) Obj(clip, root.transform, null, true, typeof(AudioSource));
        return root;
    }

    static GameObject Canvas()
    {
        // Both scenes build their canvas here, so each holds the hidden internet popup.
        var canvas = UI("UI_Canvas", null);
        Hidden(UI("Panel_Popup_CheckedInternet", canvas.transform));
        return canvas;
    }

    // ---- Login ----
    static void BuildLogin()
    {
        // InternetCheck is created first and handed to the service, whose StateText label Program
        // polls and prints as it grows.
        Console.WriteLine("scene Login");
        var check = Obj("InternetCheck", null, null, true, typeof(InternetCheck));
        var canvas = Canvas();
        var service = Obj("GooglePlayService", null, null, true, typeof(GooglePlayService)).GetComponent<GooglePlayService>();
        service.stateText = Label("StateText", canvas.transform);
        service.InternetCheck = check;
    }
}
