/*
 * Plays rounds of each mode through the UI and checks what a round spawns, pays, charges and
 * scores, and what game over saves, reports and shows. Round marks all three tutorials as seen,
 * boots to the menu and taps a start button. The checks then advance time with Scenes.Wait or
 * single frames and read static GameEngine and PlayerData fields, saved prefs and labels. Enemies
 * counts active clones of a prefab by their (Clone) names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>The main menu with every tutorial seen, then a tap on a start button.</summary>
    static GameEngine Round(string startButton)
    {
        PlayerPrefs.SetInt("ViewArcade", 1);
        PlayerPrefs.SetInt("ViewGrab", 1);
        PlayerPrefs.SetInt("bViewDodgeTuto", 1);
        GameEngine engine = MainMenu();
        Scenes.Click(startButton);
        return engine;
    }

    static GameEngine EvadeRound(string grabberButton)
    {
        GameEngine engine = Round("Button_StartEvade");
        Scenes.Click(grabberButton);
        Scenes.Click("Button_StartEvade");
        return engine;
    }

    static int Enemies(string prefab) => Engine.objects.Count(o => o.activeInHierarchy && o.name == prefab + "(Clone)");

    [Fact]
    public void ArcadeRoundWaitsForItsFirstTutorialThenSpawnsPaysAndRegensMana()
    {
        GameEngine engine = MainMenu();
        Scenes.Click("Button_StartAcrade");
        Assert.True(Active("Tutorial_Arcade"));
        // With the tutorial open the round waits: 5 s later the timer and gold are still 0.
        Scenes.Wait(5f);
        Assert.Equal(0f, GameEngine.GameTimer);
        Assert.Equal(0, GameEngine.Gold);

        Scenes.Click("Button_TutorialClose");
        Assert.Equal("3 / 3", Label("txt_HPStatus"));
        // Worked numbers: 100 − 30 = 70, and one 3 s tick adds 3, so mana is 73 at 3.2 s.
        engine.MinusMana(30);
        Scenes.Wait(3.2f);
        Assert.Equal("73 / 100", Label("txt_ManaStatus"));
        // At 13.2 s, ticks at 3, 6, 9 and 12 s have paid 4 gold.
        Scenes.Wait(10f);
        Assert.Equal(4, GameEngine.Gold);
        Assert.Equal("4", Label("txt_Gold"));
        Assert.InRange(GameEngine.GameTimer, 12.9f, 13.3f);
        Assert.True(Enemies("Minion_Prefab") >= 1);
        Assert.Equal(1, GameEngine.nCurrentHero);
        Assert.Equal(1, PlayerPrefs.GetInt("ViewArcade"));
    }

    [Fact]
    public void StatsFollowTheSelectedCharactersUpgradeLevels()
    {
        PlayerPrefs.SetInt("Character", 2);
        // For character 2 the plain HP_Level isn't used: HP is 3 + Nautil_HP_Level 3 = 6.
        PlayerPrefs.SetInt("HP_Level", 9);
        PlayerPrefs.SetInt("Nautil_HP_Level", 3);
        PlayerPrefs.SetInt("Nautil_Mana_Level", 2);
        PlayerPrefs.SetInt("Nautil_ManaRegen_Level", 1);
        PlayerPrefs.SetInt("Nautil_GrabSpeed_Level", 4);
        Round("Button_StartRank");

        Assert.True(GameEngine.bRankGame);
        Assert.Equal("6 / 6", Label("txt_HPStatus"));
        // Mana is 100 + 2 levels × 10 = 120; grab speed is 10 + 4 levels = 14.
        Assert.Equal("120 / 120", Label("txt_ManaStatus"));
        Assert.Equal(2f, GameEngine.Mana_RegenTimer);
        Assert.Equal(10, GameEngine.AttackCost);
        Assert.Equal("btn_Ult_Nautil", GameObject.Find("UltimateUI").transform.Find("Button_Ult").GetComponent<UIButton>().normalSprite);
        Assert.Equal(14f, Scenes.Thrower().GrabSpeed);
    }

    [Fact]
    public void PracticeRoundEarnsNoGoldAndCostsNoMana()
    {
        Round("Button_StartAcrade_Practice");
        // Ten seconds cover three gold ticks in a paid round, yet practice pays 0 and hides the
        // score.
        Scenes.Wait(10f);
        Assert.Equal(0, GameEngine.Gold);
        Assert.False(Active("txt_Score"));
        Assert.Equal(0, GameEngine.GrabCost);
        Assert.True(Enemies("Minion_Prefab") >= 1);
    }

    [Fact]
    public void InRoundCallsScoreComboDamageManaUltimateAndPotions()
    {
        GameEngine engine = Round("Button_StartAcrade");
        engine.Scoring(10);
        Assert.Equal("Score 10", Label("txt_Score"));
        // A combo of 30 earns the Gold x2 bonus, and the damage below hides the combo text.
        GameEngine.Combo = 30;
        GameEngine.ComboSystem();
        Assert.Equal("Combo 30", Label("ComboText"));
        Assert.Equal("Gold x2", Label("ComboBonus"));

        engine.Damaged(1);
        Assert.Equal("2 / 3", Label("txt_HPStatus"));
        Assert.Equal("-1", Label("Label_MinusHP(Clone)"));
        Assert.False(Active("ComboText"));
        engine.MinusMana(30);
        Assert.Equal("70 / 100", Label("txt_ManaStatus"));
        Assert.Equal("-30", Label("Label_MinusMana(Clone)"));
        // The floating -1 label lasts under 2.1 s.
        Scenes.Wait(2.1f);
        Assert.False(Active("Label_MinusHP(Clone)"));

        engine.UltStatus(20);
        Assert.True(Active("Button_Ult"));
        Assert.True(GameObject.Find("Blitz_1").transform.Find("Ult").gameObject.activeInHierarchy);
        // The ultimate triggers isUlt and plays its sound, and its kill zone lasts under 0.1 s.
        Scenes.Click("Button_Ult");
        Assert.False(Active("Button_Ult"));
        Assert.Equal("isUlt", GameObject.Find("Blitz_1").GetComponent<Animator>().lastTrigger);
        Assert.Contains(Global.Ultimate, GameEngine.SFX.oneShots);
        Assert.True(Active("KillZone"));
        Scenes.Wait(0.1f);
        Assert.False(Active("KillZone"));

        // Each potion count drops from the default 3 to 2. The HP potion restores 2 / 3 to full,
        // and its cool down ends within 3 s.
        Scenes.Click("Button_HPPotion");
        Scenes.Click("Button_ManaPotion");
        Assert.Equal("3 / 3", Label("txt_HPStatus"));
        Assert.Equal(2, PlayerData.HP_Potion);
        Assert.Equal(2, PlayerData.Mana_Potion);
        PotionManager potion = GameObject.Find("Button_HPPotion").GetComponent<PotionManager>();
        Assert.True(potion.PotionCool);
        Scenes.Wait(3f);
        Assert.False(potion.PotionCool);

        // Three damage from full HP ends the round on the result screen.
        engine.Damaged(3);
        Assert.True(GameEngine.bGameOver);
        Assert.True(Active("ResultUI"));
    }

    [Fact]
    public void ThrownHandGrabsOnEnemyLayersWithTheCharactersSoundAndChargesOnlyAMiss()
    {
        PlayerPrefs.SetInt("Character", 1);
        Round("Button_StartAcrade");
        Scenes.Wait(1.5f);
        // A grab on DeadLine catches nothing; on a minion clone it catches and plays the
        // character's sound.
        Scenes.Grab("DeadLine");
        Assert.False(Player.bGrabbed);
        Scenes.Grab("Minion_Prefab(Clone)");
        Assert.True(Player.bGrabbed);
        Assert.Contains(Global.Thresh_Grabbed, GameEngine.SFX.oneShots);
        GrabHand hand = Scenes.Thrower().GrabWeapon.GetComponent<GrabHand>();
        // Done after a catch leaves mana at 100.
        hand.Done();
        Assert.Equal(100, GameEngine.Mana);

        // Hiding and reactivating the hand drops the catch, so this Done is a miss and costs 20
        // mana.
        hand.Hide();
        Assert.False(hand.gameObject.activeSelf);
        hand.gameObject.SetActive(true);
        hand.Done();
        Assert.Equal(80, GameEngine.Mana);
    }

    [Fact]
    public void EvadeRoundRunsAgainstTheChosenGrabberWhoseCaughtThrowEndsIt()
    {
        // Hero 3 in the evade list (Vayne 0, Lucian 1, Ezreal 2, Kassadin 3) is Kassadin.
        PlayerPrefs.SetInt("bSelectedDodgeHero", 3);
        GameEngine engine = Round("Button_StartEvade");
        Assert.True(Active("DodgePage_Grabber"));
        Assert.False(Active("DodgePage_Hero"));
        Scenes.Click("Button_Dodge_Nautil");
        Assert.False(Active("DodgePage_Grabber"));
        Scenes.Click("Button_StartEvade");
        Assert.Equal(GameType.GRABvsEVADE, GameEngine.gameType);
        GameObject hero = GameObject.Find("Kassadin(Clone)");
        // The chosen hero is the player: it has no Enemy, and its PlayerController is the static
        // player.
        Assert.Null(hero.GetComponent<Enemy>());
        Assert.Same(hero.GetComponent<PlayerController>(), Player.player);
        Player grabber = Scenes.Thrower();
        Assert.StartsWith("Nautil_", grabber.name);
        Assert.False(Active("txt_HPStatus"));

        // While invincible the hero can't be caught; the weapon is then put away so the wait runs
        // without a catch.
        Player.player.Invincibility = true;
        Scenes.Grab(hero.name);
        Assert.False(Player.bGrabbed);
        Player.player.Invincibility = false;
        grabber.GrabWeapon.SetActive(false);
        Scenes.Wait(3.4f);
        // After 3.4 s one Evade_HP pickup is out, and the score counts whole seconds survived: 3.
        Assert.Equal(1, Enemies("Evade_HP"));
        Assert.False(GameEngine.bGameOver);
        Assert.Equal("3", Label("txt_Score"));

        bool thrown = false;
        // Up to 240 frames wait for the grabber to throw again, seen as its weapon reactivating.
        for (int i = 0; i < 240 && !thrown; i++)
        {
            Engine.Frame(Scenes.FrameTime);
            thrown = grabber.GrabWeapon.activeSelf;
        }
        Assert.True(thrown);
        Scenes.Grab(hero.name);
        Assert.True(Player.bGrabbed);
        Assert.Contains(Global.Nautil_Grabbed, GameEngine.SFX.oneShots);
        // A catch ends the round within 5 s without charging mana; only the chosen grabber's best
        // time takes the timer's whole seconds.
        Scenes.Wait(5f);
        Assert.True(GameEngine.bGameOver);
        Assert.Equal(100, GameEngine.Mana);
        Assert.Equal((int)GameEngine.GameTimer, PlayerData.Evade_BestTime_Nautil);
        Assert.Equal(0, PlayerData.Evade_BestTime_Blitz);
        Assert.Equal(((int)GameEngine.GameTimer).ToString(), Label("txt_ResultScore"));
    }

    [Fact]
    public void GameOverPaysBonusAndDailyGoldKeepsRankedAndCasualBestsApartAndFillsTheTierGauge()
    {
        PlayerPrefs.SetInt("Skin_8", 1);
        Round("Button_StartRank");
        GameEngine engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();
        GameEngine.Gold = 100;
        engine.Scoring(150);
        engine.Damaged(3);

        // Worked numbers: 100 gold × 1.15 for skin 8 = 115, plus the daily 500 = 615.
        Assert.Equal("615", Label("txt_ResultGold"));
        Assert.Equal("Skin bonus +15%", Label("Result_Label_BonusGold"));
        Assert.Equal("Daily bonus +500", Label("Result_Label_DailyBonus"));
        // A ranked score goes only to the ranked best and the leaderboard; the casual best stays
        // 0.
        Assert.Equal(150, PlayerData.RankArcade_Score);
        Assert.Equal(0, PlayerData.ArcadeBestScore);
        Assert.Equal(new[] { "LEADERBOARD_ID_ARCADE 150" }, Social.reported);
        // The tier gauge counts up from 0 of 201: short of 150 at 1.8 s, there by 2.6 s, with fill
        // 150 / 201.
        Assert.Equal("0 / 201", Label("Result_Label_NextTier"));
        Scenes.Wait(1.8f);
        Assert.NotEqual("150 / 201", Label("Result_Label_NextTier"));
        Scenes.Wait(0.8f);
        Assert.Equal("150 / 201", Label("Result_Label_NextTier"));
        Assert.Equal(150f / 201, GameObject.Find("Current_Score_Guage").GetComponent<UISprite>().fillAmount, 3);
        Assert.Equal("Bronze", Label("TierText"));
        Assert.Equal("tier_bronze", GameObject.Find("TierImage").GetComponent<UISprite>().spriteName);

        Scenes.Click("Button_Home");
        Scenes.Wait(0.6f);
        Scenes.Click("Button_StartAcrade");
        engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();
        engine.Scoring(120);
        GameEngine.Gold = 100;
        engine.Damaged(3);
        // The casual round sets its own best, reports nothing, and pays 115 because the daily
        // bonus is spent.
        Assert.Equal(120, PlayerData.ArcadeBestScore);
        Assert.Equal(150, PlayerData.RankArcade_Score);
        Assert.Single(Social.reported);
        Assert.Equal("115", Label("txt_ResultGold"));
    }

    [Theory]
    [InlineData("Button_StartRank", 3, 100, null)]
    [InlineData("Button_StartRank", 3, 101, "Bronze")]
    [InlineData("Button_StartRank", 3, 751, "Master")]
    [InlineData("Button_StartAcrade", 3, 301, "Gold")]
    [InlineData("Button_StartGrabRank", 1, 51, "Bronze")]
    [InlineData("Button_StartGrab", 1, 100, "Bronze")]
    [InlineData("Button_StartGrab", 1, 401, "Diamond")]
    public void TierUpFollowsEachModesThresholds(string startButton, int hp, int score, string tier)
    {
        // hp is the damage that ends the mode from full HP: 3 in arcade modes and 1 in grab modes.
        GameEngine engine = Round(startButton);
        engine.Scoring(score);
        engine.Damaged(hp);
        Scenes.Wait(3f);
        // The tier-up popup shows only past a threshold: ranked arcade gives none at 100, Bronze
        // at 101 and Master at 751.
        Assert.Equal(tier != null, Active("TierUpUI"));
        if (tier != null) Assert.Equal(tier, Label("TierText"));
    }

    [Fact]
    public void HomePaysDailyAndBonusGoldIntoTheSaveAndRestartStartsTheSameModeAtOnce()
    {
        PlayerPrefs.SetInt("Skin_8", 1);
        GameEngine engine = Round("Button_StartAcrade");
        GameEngine.Gold = 100;
        engine.Damaged(3);
        Scenes.Click("Button_Home");
        // Home puts the round's gold into the save, marks the daily bonus as spent and counts one
        // interstitial call.
        Assert.Equal(690, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("False", PlayerPrefs.GetString("Daily"));
        Assert.Equal(1, HeyZapInit.ShowADCount);
        Scenes.Wait(0.6f);
        Assert.True(Active("MainUI"));
        Assert.False(Active("InGameUI"));
        Assert.Equal(0, GameEngine.Gold);

        Scenes.Click("Button_StartGrab");
        GameObject.Find("GameEngine").GetComponent<GameEngine>().Damaged(1);
        // Restart returns to the same grab mode without the menu, clears its flag, and adds
        // nothing to the saved gold.
        Scenes.Click("Button_Restart");
        Scenes.Wait(0.6f);
        Assert.True(Active("InGameUI"));
        Assert.False(Active("MainUI"));
        Assert.Equal(GameType.GRAB, GameEngine.gameType);
        Assert.False(GameEngine.bRestart);
        Assert.Equal(690, PlayerPrefs.GetInt("Gold"));
    }
}
