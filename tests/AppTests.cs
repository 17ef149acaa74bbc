/*
 * Drives the Login and Main scenes through the Game helper and checks sign-in, connectivity, menu
 * tabs, game speed, the stage jump, sounds and small scene helpers. Each test starts a scene with
 * PlayerPrefs or network reachability set before the load. It then advances game time frame by
 * frame with Run or RunUntil, and checks objects found by hierarchy path, the engine's quit flag
 * and DataController values. Most timing checks pair a "not yet" assertion with an "already" one,
 * so each event is pinned inside a window of game seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Sign-in and connectivity, menu tabs, game speed, stage jump, sounds, helpers.
public class AppTests
{
    /// <summary>
    /// Reads the sign-in status text afresh on each use, so every assertion sees the text as it is
    /// at that frame.
    /// </summary>
    static string State => Game.Get<GooglePlayService>("GooglePlayService").stateText.text;

    /// <summary>
    /// The override is set inside the prefs callback. Game.Start invokes that callback after
    /// resetting the engine and statics but before loading the scene, so the Login scene's own
    /// start code already sees the chosen reachability.
    /// </summary>
    static void StartLogin(NetworkReachability network) =>
        Game.Start("Login", () => Application.reachabilityOverride = network);

    [Fact]
    public void SignInEntersTheGameAndKeepsTheServices()
    {
        StartLogin(NetworkReachability.ReachableViaLocalAreaNetwork);
        Assert.StartsWith("SignIn Success.\n", State);
        // DataController is absent right after sign-in but appears within 2.1 game seconds, which
        // brackets the delay before the next scene loads.
        Assert.Null(Object.FindObjectOfType<DataController>());
        Game.RunUntil(() => Object.FindObjectOfType<DataController>() != null, 2.1f);
        Assert.EndsWith("Now loading...\n", State);
        // InternetCheck still exists after the scene change.
        Assert.NotNull(Object.FindObjectOfType<InternetCheck>());
        // Twelve more seconds on a reachable network: the notice stays hidden, nothing quits, and
        // gold above the starting 100 shows the battle ran and paid out.
        Game.Run(12f);
        Assert.False(Game.Obj("UI_Canvas/Panel_Popup_CheckedInternet").activeSelf);
        Assert.False(Engine.Quitting);
        Assert.True(Game.Data.gold > 100);
        Assert.Equal(0, Game.Errors);
    }

    [Fact]
    public void OfflineTheSignInFailsAndTheWatchQuits()
    {
        StartLogin(NetworkReachability.NotReachable);
        Assert.StartsWith("SignIn Fail.", State);
        // Offline, the notice is up by 1.1 s. The quit flag is still false at 2.6 s but true by
        // 3.1 s, and Main never loads.
        Game.Run(1.1f);
        Assert.True(Game.Obj("UI_Canvas/Panel_Popup_CheckedInternet").activeSelf);
        Game.Run(1.5f);
        Assert.False(Engine.Quitting);
        Game.Run(0.5f);
        Assert.True(Engine.Quitting);
        Assert.Null(Object.FindObjectOfType<DataController>());
    }

    [Fact]
    public void SignOutSaysByeAndNextSceneThenQuits()
    {
        StartLogin(NetworkReachability.ReachableViaLocalAreaNetwork);
        var service = Game.Get<GooglePlayService>("GooglePlayService");
        service.SignOut();
        Assert.EndsWith("Bye~!\n", State);
        // After sign-out Main has not loaded by 2.1 s. The quit lands between 4.9 s and 5.2 s
        // after the sign-out.
        Game.Run(2.1f);
        Assert.Null(Object.FindObjectOfType<DataController>());
        Game.Run(2.8f);
        Assert.False(Engine.Quitting);
        Game.Run(0.3f);
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void LosingTheNetworkInGameShowsTheNoticeAndQuits()
    {
        StartLogin(NetworkReachability.ReachableViaLocalAreaNetwork);
        Game.Run(2.5f);
        // Reachability is dropped only after 2.5 s of play, so the check that notices it runs in
        // game rather than at sign-in.
        Application.reachabilityOverride = NetworkReachability.NotReachable;
        Game.Run(4.5f);
        Assert.True(Game.Obj("UI_Canvas/Panel_Popup_CheckedInternet").activeSelf);
        Game.Run(2f);
        Assert.True(Engine.Quitting);
    }

    /// <summary>
    /// Tabs are compared by the name of the sprite on their Image, which is the selected or
    /// unselected resource path.
    /// </summary>
    static string Look(string tab) => Game.Get<Image>("UI_Canvas/" + tab).sprite.name;

    [Fact]
    public void MenuTabsSelectOneLookAndTheBattleTabOpensTheRanks()
    {
        Game.Start();
        Assert.Equal("Image/UI/Button_MenuButtonSellected", Look("Menu_Stat"));
        // Clicking Item selects it and turns both other tabs to the unselected sprite.
        Game.Get<Button_ImageChange>("UI_Canvas/Menu_Item").button_Clicked();
        Assert.Equal(("Image/UI/Button_MenuButtonSellected", "Image/UI/Button_MenuButtonUnsellected", "Image/UI/Button_MenuButtonUnsellected"),
            (Look("Menu_Item"), Look("Menu_Stat"), Look("Menu_Skin")));
        // The Battle(AI) tab opens the TurretBattleSellet panel and leaves the Item tab
        // unselected.
        Game.Get<Button_ImageChange>("UI_Canvas/Menu_Battle(AI)").button_Clicked();
        Assert.True(Game.Obj("UI_Canvas/TurretBattleSellet").activeSelf);
        Assert.Equal("Image/UI/Button_MenuButtonUnsellected", Look("Menu_Item"));
    }

    // Main loaded again, as the sign-in loads it: the old scene's tabs, weapon slots, ranks and
    // skin cards are gone from the shared events, and the owned skins count once.
    [Fact]
    public void AReloadedMainSceneSelectsAndCountsAsTheFirst()
    {
        Game.Start("Main", () =>
        {
            // Seeds the saved skin as Basic and marks Basic and Lord as owned before the first
            // load.
            PlayerPrefs.SetString("WeaponButton (2)Unlocked", "0");
            PlayerPrefs.SetString("Skin", "Basic");
            PlayerPrefs.SetInt("Basic", 1);
            PlayerPrefs.SetInt("Lord", 1);
        });
        Game.Get<Button_ImageChange>("UI_Canvas/Menu_Battle(AI)").button_Clicked();
        Game.Run(0.3f);
        // Loads Main a second time while the first scene's battle tab is open; 0.4 s lets the new
        // scene start.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        Game.Run(0.4f);
        // Lord alone is worth 0.3 skin power (the shop test's 0.1 + 0.3 shows it). Reading 0.3
        // here rather than 0.6 proves the first scene's skin cards no longer add to the total.
        Assert.Equal(0.3f, Game.Data.SkinPowerP, 4);
        Game.Get<Button_ImageChange>("UI_Canvas/Menu_Battle(AI)").button_Clicked();
        // One frame lets the click's effects apply before the tab sprites are read.
        Engine.Frame();
        Assert.Equal("Image/UI/Button_MenuButtonUnsellected", Look("Menu_Stat"));
        var weapon2 = Game.Get<Button_WeaponUsing>("UI_Canvas/WeaponPanel/WeaponButton (2)/WeaponUsing");
        // Pressing slot 2's use button shows "Use" and puts that weapon's name in WeaponName.
        weapon2.button_Clicked();
        Assert.Equal(("Use", "Garen's Weapon"), (weapon2.GetComponentInChildren<Text>().text, Game.Get<Text>("UI_Canvas/WeaponName").text));
        Game.Get<BattleButton>("UI_Canvas/TurretBattleSellet/UI_Tier_Bronze_3").TierSellected();
        Assert.True(Game.Obj("UI_Canvas/TurretBattleSellet/UI_Tier_Bronze_3/Part2").activeSelf);
        var skins = Game.Get<Skin_Set>("UI_Canvas/Skin_Set");
        skins.ClickToPerchase("UI_Darius_Skin_Lord");
        // Choosing the owned Lord card moves the selection frame from index 0 to index 3.
        Assert.Equal((false, true), (skins.Sellected_Frame[0].activeSelf, skins.Sellected_Frame[3].activeSelf));
        Assert.Equal(0, Game.Errors);
    }

    [Fact]
    public void SpeedStageJumpAndSounds()
    {
        Game.Start();
        // Setting the slider value alone changes Time.timeScale, so the slider's change handler
        // does the work.
        Game.Get<Slider>("UI_Canvas/SpeedSetting").value = 2f;
        Assert.Equal(2f, Time.timeScale);
        float t = Time.time;
        Engine.Frame();
        // One engine frame at scale 2 advances Time.time by 2 × 1/40 = 0.05, so each frame is 1/40
        // s of unscaled time.
        Assert.Equal(2f / 40f, Time.time - t, 4);
        // The jump on the button named 30 saves Stage 30 and writes "30" as the last log line.
        Game.Get<Stagejump>("UI_Canvas/30").StageJump();
        Assert.Equal((30, "30"), (PlayerPrefs.GetInt("Stage"), Game.Log.Last()));
        Audio_SFX.Instance.PlaySound("LevelUp");
        Audio_Voice.Instance.PlaySound("Skill_R1");
        // Each Instance plays the child AudioSource named by the call, and each source counts
        // exactly one play.
        Assert.Equal((1, 1), (Game.Get<AudioSource>("Audio_SFX/LevelUp").playCount, Game.Get<AudioSource>("Audio_Voice/Skill_R1").playCount));
    }

    [Fact]
    public void SmallHelpersMoveAndComeBackToRest()
    {
        // The screen size is set before the load so the scene's size helpers read 1080 × 2160 at
        // start.
        Game.Start("Main", () => { Screen.width = 1080; Screen.height = 2160; });
        Assert.Equal(640f, AdjectScreenSiveToRectTransform.ModiScreenWidth);
        var cam = Game.Obj("Main Camera").transform;
        // The camera is still at 2.1 s earlier; by then it has started moving and has gone right.
        Assert.False(CameraMove.CameraMovingOn);
        float slow = cam.position.x;
        Game.Run(2.1f);
        Assert.True(CameraMove.CameraMovingOn);
        Assert.True(cam.position.x - slow > 0f);
        var sky = Game.Obj("Sea_SkyFront").transform;
        float x = sky.localPosition.x;
        Game.Run(1f);
        // The sky layer first drifts left, then after 4.5 s more it sits between -0.8 and 1.
        Assert.True(sky.localPosition.x < x);
        Game.Run(4.5f);
        Assert.InRange(sky.localPosition.x, -0.8f, 1f);
        // GameoverBG stops the drift. The position is taken 0.1 s after the call, and one further
        // second leaves it unchanged.
        sky.GetComponent<Sea_SkyFront_Rotation>().GameoverBG();
        Game.Run(0.1f);
        x = sky.localPosition.x;
        Game.Run(1f);
        Assert.Equal(x, sky.localPosition.x);
        Assert.Equal((640f, 40f), (Game.Get<RectTransform>("UI_Canvas/Mine").sizeDelta.x, Game.Obj("UI_Canvas/Mine").transform.localPosition.x));

        var panel = Game.Obj("UI_Canvas/Item_ByLot");
        panel.GetComponent<GoodsHierarchy>()._buttonClicked();
        // _buttonClicked moves the panel to the last sibling of its parent, which places it above
        // its siblings in UI drawing order.
        Assert.Equal(panel.transform, panel.transform.parent.GetChild(panel.transform.parent.childCount - 1));

        var bullet = Game.Get<ChaseBulletScript>("ChaseBullet");
        // With the target straight above, one ChasingTarget step moves the bullet up and turns its
        // forward vector upward.
        bullet.target.position = new Vector3(0f, 10f, 0f);
        bullet.ChasingTarget();
        Assert.True(bullet.transform.position.y > 0f);
        Assert.True(bullet.transform.forward.y > 0f);


        var shaken = Game.Obj("Enemy1/Skeleton");
        shaken.SendMessage("ShakeThis");
        Game.Obj("Main Camera").SendMessage("ShakeThis");
        // Both shaken objects are given 1.55 s in total; the skeleton ends at its local rest
        // position (0, -0.5, 0).
        Game.Run(0.05f);
        Game.Run(1.5f);
        Assert.Equal(new Vector3(0f, -0.5f, 0f), shaken.transform.localPosition);

    }
}
