/*
 * Tests the skin shop, mining, the floating reward box and the rewarded video and banner ads.
 * Skins and HeroSkin look up Skin_Set and the hero's skeleton skin on each use, so they follow a
 * new scene after Game.Start. ActiveChildren gives the indices of a transform's active children
 * for comparing which view or spark is shown.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The skin shop, mining, the floating reward box and the ads.
public class ShopTests
{
    static Skin_Set Skins => Game.Get<Skin_Set>("UI_Canvas/Skin_Set");
    static string HeroSkin => Game.Get<Spine.Unity.SkeletonAnimation>("Player/Skeleton").Skeleton.Skin.Name;

    static int[] ActiveChildren(string path)
    {
        var t = Game.Obj(path).transform;
        return Enumerable.Range(0, t.childCount).Where(i => t.GetChild(i).gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void ASkinIsBoughtWithRpAfterTheConfirmAndThenWorn()
    {
        Game.Start();
        // A new run wears Basic, with the selection frame on card 0.
        Assert.Equal(("Basic", true), (HeroSkin, Skins.Sellected_Frame[0].activeSelf));
        Skins.ClickToPerchase("UI_Darius_Skin_Bioforge");
        Assert.True(Skins.AYS.activeSelf);
        // Confirming with no RP buys nothing; the panel is hidden by hand and a frame stepped so
        // the result applies.
        Skins.aysC();
        Skins.AYS.SetActive(false);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Bioforge"));

        Game.Data.AddRp(600);
        long power = Game.Data.Power;
        Skins.ClickToPerchase("UI_Darius_Skin_Bioforge");
        Skins.aysC();
        Skins.AYS.SetActive(false);
        Engine.Frame();
        // With 600 RP the purchase leaves 100, sets the skin's owned flag and adds 0.1 skin power,
        // but the skin is not worn yet.
        Assert.Equal((1, 100L, 0.1f), (PlayerPrefs.GetInt("Bioforge"), Game.Data.rp, Game.Data.SkinPowerP));
        Assert.Equal("Basic", HeroSkin);

        // A click on an owned card wears the skin on the hero and the defence viewer. It moves the
        // frame to card 1, shows weapon view 1 and plays Idle on the card.
        Skins.ClickToPerchase("UI_Darius_Skin_Bioforge");
        Assert.Equal(("Bioforge", "Bioforge", "Bioforge"), (PlayerPrefs.GetString("Skin"), HeroSkin, Skins.DeffenceSkinViewer.Skeleton.Skin.Name));
        Assert.Equal((false, true), (Skins.Sellected_Frame[0].activeSelf, Skins.Sellected_Frame[1].activeSelf));
        Assert.Equal(new[] { 1 }, ActiveChildren("UI_Canvas/WeaponViewer"));
        Assert.Equal("Idle", Skins.SkinSet[1].transform.GetChild(1).GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.current[0].animation.name);

        // A reload with saved ownership restores the worn skin and adds 0.1 + 0.3 for the two
        // owned skins.
        Game.Start("Main", () => { PlayerPrefs.SetString("Skin", "Bioforge"); PlayerPrefs.SetInt("Basic", 1); PlayerPrefs.SetInt("Bioforge", 1); PlayerPrefs.SetInt("Lord", 1); });
        Assert.Equal(("Bioforge", true, true), (HeroSkin, Skins.buyed[3], Skins.Sellected_Frame[1].activeSelf));
        Assert.Equal(0.1f + 0.3f, Game.Data.SkinPowerP, 4);
    }

    static void Tap(MineStone stone, float x, float y)
    {
        // Touches exist only for the call, so frames stepped later see no touch.
        Input.touches = new[] { new Touch { position = new Vector2(x, y) } };
        stone.OnPointerDown(new PointerEventData());
        Input.touches = new Touch[0];
    }

    [Fact]
    public void ATapOnTheStoneSendsAGoodThatPaysAtItsCounter()
    {
        Game.Start("Main", () => PlayerPrefs.SetInt("Stage", 10));
        var stone = Game.Get<MineStone>("UI_Canvas/Mine/MineStone");
        Tap(stone, 360, 640);
        // The second tap plays no second pickaxe sound and lights no second spark.
        Tap(stone, 360, 640);
        Assert.Equal(1, Game.Get<AudioSource>("Audio_SFX/PickAxe1").playCount);
        Assert.Equal(new[] { 0 }, ActiveChildren("UI_Canvas/Mine/Sparks"));
        var good = Game.Obj("UI_Canvas/Mine/Goods/Good0");
        Assert.True(good.activeSelf);
        // Placed at the touch point, then one step of its flight toward the gold counter.
        Assert.Equal(new Vector3(360 + (100 - 360) * 0.1f, 640 + (1200 - 640) * 0.1f, 0), good.transform.localPosition);
        long gold = Game.Data.gold;
        Game.RunUntil(() => !good.activeSelf, 2.9f);
        // The good pays (long)(1 + 100 × 0.3) = 31 gold, hides within 2.9 s and returns to the
        // origin.
        Assert.Equal(gold + (long)(1f + 100 * 0.3f), Game.Data.gold);
        Assert.Equal(Vector3.zero, good.transform.localPosition);
        Game.Run(0.1f);
        // After 0.1 s more a tap plays the pickaxe sound again.
        Tap(stone, 360, 640);
        Assert.Equal(2, Game.Get<AudioSource>("Audio_SFX/PickAxe1").playCount);
    }

    [Fact]
    public void AGoodThatMissesThePadHidesByItselfAfterThreeSeconds()
    {
        Game.Start();
        var good = Game.Obj("UI_Canvas/Mine/Goods/Good0");
        good.SetActive(true);
        // A good that reaches no counter is still shown at 2.9 s and hidden by 3.1 s.
        Game.Run(2.9f);
        Assert.True(good.activeSelf);
        Game.Run(0.2f);
        Assert.False(good.activeSelf);
        var counter = Game.Obj("UI_Canvas/Mine/Goods/Tartget_R");
        good.SetActive(true);
        good.GetComponent<Spine.Unity.SkeletonGraphic>().Skeleton.SetSkin("RP_Spilt2");
        // With the RP skin and placed on the RP counter, a single frame brings rp to 2 and hides
        // the good.
        good.transform.localPosition = counter.transform.localPosition;
        Engine.Frame();
        Assert.Equal((1L + 1, false), (Game.Data.rp, good.activeSelf));
    }

    [Fact]
    public void TheFloatingBoxOffersARewardThatTheVideoPaysOnce()
    {
        // Shown is a static count that carries across tests, so it is read first and compared as a
        // difference.
        int banners = BannerView.Shown;
        Game.Start();
        Assert.Equal(banners + 1, BannerView.Shown);
        var box = Game.Get<Floating_Item>("UI_Canvas/Floating_Item");
        var video = Game.Get<GoogleAdVideo>("DataController");
        Game.Run(66f);
        // No reward shows for 66 s; one appears within the next 9 s.
        Assert.False(box.PS_bp.isPlaying || box.PS_rp.isPlaying);
        Game.RunUntil(() => box.PS_bp.isPlaying || box.PS_rp.isPlaying, 9);
        bool blue = box.PS_rp.isPlaying;
        int amount = int.Parse(video.GainAmount_Text.text);
        // A blue reward is 5 to 14 RP, otherwise 25 to 39 BP, and the video's RP icon shows only
        // for blue.
        Assert.InRange(amount, blue ? 5 : 25, blue ? 14 : 39);
        Assert.Equal(blue, video.rp.activeSelf);

        box.popup.SetActive(true);
        // ResetbyTouch stops both particles.
        box.ResetbyTouch();
        Assert.False(box.PS_bp.isPlaying || box.PS_rp.isPlaying);
        long before = blue ? Game.Data.rp : Game.Data.bp;
        // Viewing pays the shown amount once and closes the box popup.
        video.OnBtnViewAdClicked();
        Assert.False(box.popup.activeSelf);
        Assert.Equal(before + amount, blue ? Game.Data.rp : Game.Data.bp);
        // After LoadAd a second view pays nothing more.
        video.LoadAd();
        video.OnBtnViewAdClicked();
        Assert.Equal(before + amount, blue ? Game.Data.rp : Game.Data.bp);
        Game.RunUntil(() => box.PS_bp.isPlaying || box.PS_rp.isPlaying, 75);
        Game.RunUntil(() => !box.PS_bp.isPlaying && !box.PS_rp.isPlaying, 13);
        // After another box cycle, a reload of Main shows no further banner.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        Engine.Frame();
        Assert.Equal(banners + 1, BannerView.Shown);
    }

    [Fact]
    public void WithNoAdLoadedATapOnlyLoadsOne()
    {
        Game.Start();
        var video = Game.Get<GoogleAdVideo>("DataController");
        video.popupwindow.SetActive(true);
        // The first tap closes the popup. The second leaves it open and logs "Ad is Not Loaded",
        // and the third closes it again.
        video.OnBtnViewAdClicked();
        Assert.False(video.popupwindow.activeSelf);
        video.popupwindow.SetActive(true);
        video.OnBtnViewAdClicked();
        Assert.True(video.popupwindow.activeSelf);
        Assert.Contains("Ad is Not Loaded", Game.Log);
        video.OnBtnViewAdClicked();
        Assert.False(video.popupwindow.activeSelf);
    }
}
