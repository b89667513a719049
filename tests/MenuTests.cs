/*
 * Checks the main menu: promotion and notice texts, the button lock under the first notice,
 * promotion gold, the back key on each popup, saving on exit, and the social screens. Settings go
 * into PlayerPrefs before Boot so the menu loads them, and Restart between steps acts as a new
 * session that keeps the save.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuShowsPromotionsNoticeSkinAndTextsAndLocksButtonsForTheFirstNotice()
    {
        PlayerPrefs.SetInt("Evade_BestTime_Thresh", 30);
        PlayerPrefs.SetInt("Character", 1);
        PlayerPrefs.SetInt("SelectSkin", 2);
        PlayerPrefs.SetInt("BansheeLevel", 5);
        Boot();

        Assert.Equal("Try our new game", Label("Label_Promos_Title"));
        Assert.Equal("Download", Label("PromosDownLoad"));
        Assert.Equal("Download", Label("PromosDownLoad_2"));
        Assert.Equal("Our other new game", Label("Noti_GameTitle"));
        Assert.Equal("New promotion: install a game and get 5000 gold", Label("Label_Notification"));
        // Click reports false while the notice locks the buttons; 0.6 s later they are enabled.
        Assert.False(Scenes.Click("Button_StartAcrade"));
        Scenes.Wait(0.6f);
        Assert.True(GameObject.Find("Button_StartAcrade").GetComponent<UIButton>().enabled);

        Assert.Equal(CharacterType.Thresh, GameEngine.character);
        // Skin 2 shows the object named Thresh_3, a one-based name, and Blitz stays hidden.
        Assert.True(Active("Thresh_3"));
        Assert.False(Active("Blitz_1"));
        Assert.Equal(new[] { "ACHIEVEMENT_ID_EVADE_THRESH 100" }, Social.reported);
        Language language = GameObject.Find("Language").GetComponent<Language>();
        Assert.Equal("Arcade", language.Text[0].text);
        Assert.Equal("Blocks one hit (cool time [32FF00FF]25s[-])", language.Text[99].text);
        Assert.Equal(0, GameEngine.Score);
        Assert.False(GameEngine.bGameStart);
    }

    [Fact]
    public void NoticeIsShownOnceASessionAndNotAfterItsPromotionIsTaken()
    {
        MainMenu();
        // A scene reload keeps the session, so there is no notice and no lock.
        SceneReload();
        Assert.False(Active("NotiPopup"));
        Assert.True(Scenes.Click("Button_StartAcrade"));

        Restart();
        // Promotion 3 belongs to the notice and the second label: once it is taken, no notice
        // shows and that label alone reads Done.
        PlayerPrefs.SetInt("bDownPromotion_3", 1);
        Boot();
        Assert.False(Active("NotiPopup"));
        Assert.Equal("Done", Label("PromosDownLoad_2"));
        Assert.Equal("Download", Label("PromosDownLoad"));
    }

    [Fact]
    public void PromotionPaysItsGoldOnceMarksItsOwnLabelAndOpensTheStoreEachTime()
    {
        MainMenu();
        Scenes.Click("button_Sprite_Stellar");
        Assert.Equal(3000, PlayerData.Gold);
        Assert.Equal("Done", Label("PromosDownLoad"));
        Assert.Equal("Download", Label("PromosDownLoad_2"));
        Scenes.Wait(1f);
        Assert.Equal("3000 gold received", Label("GetLabel"));

        // A second tap opens the store again but pays nothing; each tap logs one OpenURL.
        Scenes.Click("button_Sprite_Stellar");
        Assert.Equal(3000, PlayerData.Gold);
        Assert.Equal(2, Debug.logs.Count(l => l.StartsWith("OpenURL https://play.google.com")));

        SceneReload();
        Assert.Equal("Done", Label("PromosDownLoad"));
        Assert.Equal("Download", Label("PromosDownLoad_2"));
        Scenes.Click("button_Sprite_Syndra");
        // Worked numbers: Syndra's 5000 on top of Stellar's 3000 saves 8000.
        Assert.Equal(8000, PlayerPrefs.GetInt("Gold"));
        Assert.Contains("OpenURL market://details?id=com.Zalvovex.EzrealMirror", Debug.logs);
    }

    [Fact]
    public void BackKeyActsOnTheTopPopupOnlyAndExitSavesEverything()
    {
        MainMenu();
        Scenes.Key(KeyCode.Escape);
        Assert.True(Active("ExitUI"));
        Scenes.Key(KeyCode.Escape);
        Assert.False(Active("ExitUI"));
        // Closing the exit popup leaves no popup open.
        Assert.Empty(GameEngine.loadedObjects);

        Scenes.Key(KeyCode.Escape);
        PlayerData.Gold = 777;
        Global.hasDodgeCharacter[4] = 1;
        // Exit saves what changed after boot: the gold, and evade hero index 4 under DodgeChar_5.
        Scenes.Click("Button_ExitYes");
        Assert.True(Engine.quit);
        Assert.Equal(777, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("DodgeChar_5"));

        Restart();
        GameEngine engine = MainMenu();
        Scenes.Click("Button_StartAcrade");
        Scenes.Click("Button_TutorialClose");
        Scenes.Key(KeyCode.Escape);
        Assert.True(Active("PauseUI"));
        Assert.Equal(0f, Time.timeScale);
        Scenes.Key(KeyCode.Escape);
        Assert.False(Active("PauseUI"));
        Assert.True(Active("InGameUI"));
        Assert.Equal(1f, Time.timeScale);

        engine.Damaged(3);
        Scenes.Click("Button_Revive");
        Scenes.Key(KeyCode.Escape);
        Assert.True(Active("PauseUI"));
        // After a revive, the open popups are only the in-game panel and pause, in that order; the
        // result screen has left the list.
        Assert.Equal(new[] { "InGameUI", "PauseUI" }, GameEngine.loadedObjects.Select(o => o.name));
    }

    [Fact]
    public void LeaderboardAndAchievementsAreShown()
    {
        MainMenu();
        Scenes.Click("Button_Leaderboard");
        Scenes.Click("Button_Achievement");
        Assert.Equal(new[] { "leaderboards", "achievements" }, Social.shown);
    }
}
