/*
 * Drives the game's ads through scripted scenes and checks what each pays and shows: the revive
 * after game over, the shop gold reward and its cool down, the reward roll, an early close or no
 * fetched ad, hero unlocks, the banner and the interstitial gap. Each fact starts from reset
 * statics and an empty save, reaches the menu through Boot or MainMenu, and then reads static
 * fields, PlayerPrefs and labels found by name.
 */
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : GameTest
{
    /// <summary>
    /// Marking the arcade tutorial as seen lets the start button lead straight into a running
    /// round.
    /// </summary>
    static GameEngine ArcadeRound()
    {
        PlayerPrefs.SetInt("ViewArcade", 1);
        GameEngine engine = MainMenu();
        Scenes.Click("Button_StartAcrade");
        return engine;
    }

    /// <summary>
    /// Clears the private static fetched flag of HZIncentivizedAd through reflection; callers then
    /// expect the rewarded-ad buttons to be gone after one frame.
    /// </summary>
    static void NoRewardedAd() =>
        typeof(HZIncentivizedAd).GetField("fetched", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);

    [Fact]
    public void ReviveAdRestoresHpAndManaAndRestartsTheSpawns()
    {
        GameEngine engine = ArcadeRound();
        Scenes.Wait(3.5f);
        engine.MinusMana(50);
        // Three damage empties the default 3 HP, which ends the round and offers the revive.
        engine.Damaged(3);
        Assert.True(Active("Button_Revive"));
        Scenes.Click("Button_Revive");

        Assert.False(GameEngine.bGameOver);
        Assert.False(Active("ResultUI"));
        Assert.True(Active("InGameUI"));
        Assert.Equal("3 / 3", Label("txt_HPStatus"));
        Assert.Equal("100 / 100", Label("txt_ManaStatus"));
        // The counter is zeroed here so that its reaching 1 within 1.5 s proves spawning
        // restarted.
        GameEngine.nCurrentMinion = 0;
        float timer = GameEngine.GameTimer;
        Scenes.Wait(1.5f);
        Assert.Equal(1, GameEngine.nCurrentMinion);
        Assert.True(GameEngine.GameTimer > timer + 1.4f);

        // The round's gold and mana chains from before the game over are gone: one tick each 3 s.
        int gold = GameEngine.Gold;
        // Worked numbers: 100 − 60 leaves 40 mana; two ticks in 6 s give +2 gold and 40 + 2 × 3 =
        // 46 mana, so one tick pays 1 gold and 3 mana.
        engine.MinusMana(60);
        Scenes.Wait(6f);
        Assert.Equal(gold + 2, GameEngine.Gold);
        Assert.Equal("46 / 100", Label("txt_ManaStatus"));
    }

    [Fact]
    public void ShopGoldAdPaysGoldRefreshesThePanelsAndStartsTheCoolDownShownAsMinutesAndSeconds()
    {
        MainMenu();
        Assert.True(Active("MainAD"));
        Scenes.Click("Button_Upgrade");
        Assert.Equal("Lv.0", Label("txt_HP_Level"));
        Assert.Equal("10", Label("txt_GrabSpeed_Stat"));
        Assert.Equal("Lv.0", Label("txt_Evade_HP_Level"));
        Scenes.Key(KeyCode.Escape);
        Assert.False(Active("UpgradeUI"));
        // The level is changed behind the panel, so Lv.2 and HP 3 + 2 = 5 after the ad prove the
        // reward refreshed the upgrade tabs.
        Upgrade.HP_Level = 2;
        Scenes.Click("Button_Shop");
        Assert.Equal("x" + PlayerData.HP_Potion, Label("txt_HPPotion"));
        Scenes.Click("ShopAD");

        Assert.InRange(PlayerData.Gold, 100, 1000);
        Assert.Equal(PlayerData.Gold, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(PlayerData.Gold.ToString(), Label("txt_ShopGold"));
        UpgradTabButtons tabs = GameObject.Find("UpgradeManager").GetComponent<UpgradeManager>().TabButtons;
        Assert.Equal("Lv.2", tabs.txt_HP_Level.text);
        Assert.Equal("5", tabs.txt_HP_Stat.text);
        Assert.Equal("Lv." + PlayerData.BansheeLevel, Label("txt_BansheeLevel"));
        Assert.Equal("x" + PlayerData.HP_Potion, Label("txt_HPPotion"));
        Assert.True(Active("GetPanel"));
        Assert.False(Active("ShopAD"));
        // The cool down reads as mm:ss counting down from ten minutes: 10:00 at once, 09:5x after
        // a few seconds.
        Assert.Matches("^(09:5[0-9]|10:00)$", GameObject.Find("ShopADCoolTime").transform.Find("Label_WatchAD").GetComponent<UILabel>().text);

        Scenes.Key(KeyCode.Escape);
        Assert.False(Active("CostumeUI"));
        Assert.False(Active("MainAD"));
        Scenes.Click("Button_StartEvade");
        Assert.False(Active("DodgeAD"));
        // Moving the reward time back by one full cool down ends it on the next frame, which
        // brings back the evade ad button.
        PlayerData.rewardTime -= PlayerData.nRewardCooldown;
        Engine.Frame(Scenes.FrameTime);
        Assert.True(Active("DodgeAD"));
        Assert.False(Active("DodgeADCoolTime"));
    }

    [Fact]
    public void RewardRollsGoldOfOneHundredToAThousandAndOneItemCappedAtLevelTen()
    {
        GameEngine engine = MainMenu();
        var outcomes = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 400; i++)
        {
            int gold = PlayerData.Gold, hp = PlayerData.HP_Potion, mana = PlayerData.Mana_Potion;
            int items = PlayerData.BansheeLevel + PlayerData.ZhonyaLevel + PlayerData.SpiritLevel;
            engine.RewardType(0);
            Assert.InRange(PlayerData.Gold - gold, 100, 1000);
            string outcome = (PlayerData.HP_Potion - hp) + "/" + (PlayerData.Mana_Potion - mana) + "/"
                + (PlayerData.BansheeLevel + PlayerData.ZhonyaLevel + PlayerData.SpiritLevel - items);
            // Each roll pays 100 to 1000 gold plus at most one extra: 3 HP potions, 3 mana potions
            // or one item level. The GetItem popup shows only when an extra came.
            Assert.Contains(outcome, new[] { "0/0/0", "3/0/0", "0/3/0", "0/0/1" });
            Assert.Equal(outcome != "0/0/0", GameObject.Find("GetItem") != null);
            outcomes.Add(outcome);
        }
        // 400 rolls must hit all four outcomes and, with 30 levels in all, bring each of the three
        // items to its cap of 10.
        Assert.Equal(4, outcomes.Count);
        Assert.Equal(10, PlayerData.BansheeLevel);
        Assert.Equal(10, PlayerData.ZhonyaLevel);
        Assert.Equal(10, PlayerData.SpiritLevel);
        Assert.Equal(1, PlayerData.bVansh);

        int potions = PlayerData.HP_Potion;
        // With every item at 10, further rolls add no HP potion and end on the gold-only popup.
        for (int i = 0; i < 50; i++) engine.RewardType(0);
        Assert.Equal(potions, PlayerData.HP_Potion);
        Assert.True(Active("GetOnlyGold"));
    }

    [Fact]
    public void IncompleteAdGrantsNothingAndNoAdHidesTheAdButtons()
    {
        GameEngine engine = MainMenu();
        // An early close pays nothing and starts no cool down, so gold and rewardTime stay 0.
        HZIncentivizedAd.viewerClosesEarly = true;
        Scenes.Click("MainAD");
        Assert.Equal(0, PlayerData.Gold);
        Assert.Equal(0, PlayerData.rewardTime);

        NoRewardedAd();
        Engine.Frame(Scenes.FrameTime);
        Assert.False(Active("MainAD"));
        Scenes.Click("Button_StartEvade");
        Assert.False(Active("DodgeAD"));
        Assert.False(Active("DodgeADCoolTime"));
        Scenes.Click("Button_DodgeClose");
        Scenes.Click("Button_StartAcrade_Practice");
        engine.Damaged(3);
        Assert.False(Active("Button_Revive"));
    }

    [Fact]
    public void HeroRewardsUnlockTheirEvadeHeroes()
    {
        MainMenu();
        // ADType picks what RewardShow grants: 2 and 3 unlock evade heroes 1 and 2. Index 2 is
        // saved under the one-based key DodgeChar_3.
        Global.ADType = 2;
        Global.heyZap.RewardShow();
        Global.ADType = 3;
        Global.heyZap.RewardShow();
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 0 }, Global.hasDodgeCharacter);
        Assert.Equal(1, PlayerPrefs.GetInt("DodgeChar_3"));
    }

    [Fact]
    public void AdsStartWithABannerSizedFromTheScreenAndUnityAdsInitialized()
    {
        Boot();
        Assert.True(HeyzapAds.started);
        // bannerView is private, so reflection reads it from the instance held in Global.
        var banner = (BannerView)typeof(HeyZapInit).GetField("bannerView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Global.heyZap);
        Assert.Equal(360, banner.Size.Width);
        Assert.Equal(50, banner.Size.Height);
        Assert.True(banner.IsShown);
        Assert.Contains("HandleAdLoaded event received", Debug.logs);
        Global.heyZap.HideBanner();
        Assert.False(banner.IsShown);
        Assert.True(Advertisement.isInitialized);
        Assert.Equal("YOUR_ANDROID_GAME_ID", Advertisement.gameId);
    }

    [Fact]
    public void InterstitialShowsOnTheCallAfterItsGapAndSkipsOnceAfterARewardedAd()
    {
        Boot();
        HeyZapInit ads = Global.heyZap;
        // The fourth call passes the gap: one interstitial is shown, the count is reset to 0 and a
        // new gap is drawn from 3 to 7.
        for (int i = 0; i < 3; i++) ads.InterstitialShow();
        Assert.Equal(0, HZInterstitialAd.shown);
        ads.InterstitialShow();
        Assert.Equal(1, HZInterstitialAd.shown);
        Assert.Equal(0, HeyZapInit.ShowADCount);
        Assert.InRange(HeyZapInit.ShowAD, 3, 7);

        // After a rewarded ad, the next interstitial call is skipped without counting; only the
        // call after it counts.
        ads.RewardShow();
        ads.InterstitialShow();
        Assert.Equal(0, HeyZapInit.ShowADCount);
        ads.InterstitialShow();
        Assert.Equal(1, HeyZapInit.ShowADCount);
    }
}
