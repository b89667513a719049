/*
 * Checks what PreLoad sets up on a fresh install, that a second load of PreLoad leaves the kept
 * state alone, that saved progress returns after a restart, and that LANG picks the text column.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    static void LoadPreLoad()
    {
        Scenes.Register();
        Engine.LoadScene("PreLoad");
        Engine.Frame(Scenes.FrameTime);
    }

    [Fact]
    public void FreshInstallGetsDefaultsAndSavedProgressComesBackOnTheNextBoot()
    {
        LoadPreLoad();

        Assert.Equal(0, PlayerData.Gold);
        Assert.Equal(3, PlayerData.HP_Potion);
        Assert.Equal(3, PlayerData.Mana_Potion);
        // A fresh save owns only the first skin and the first evade hero.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0 }, Global.hasBlitzSkin);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Global.hasDodgeCharacter);
        Assert.Equal(1f, Global.BonusGold);
        Assert.True(PlayerData.DailyGold);
        Assert.Equal("Iron Blitzcrank", Global.blitzInfo[1].Name);
        Assert.Equal("Thresh", Global.threshInfo[0].Name);
        Assert.Equal(new[] { "Vayne", "Lucian", "Ezreal", "Kassadin", "Zed", "Leblanc" }, Global.Dodge_CharacterInfo.Select(d => d.Name));
        Assert.Equal("Tap to start", Label("MainText_1"));
        Assert.Equal("Loading...", Label("MainText_2"));
        Assert.Same(Global.Lobby, Global.BGM.clip);
        Assert.True(Global.BGM.isPlaying);
        Assert.NotNull(Global.Minion);

        // A new load of PreLoad brings a second Global, which leaves the kept one's work alone.
        AudioSource music = Global.BGM;
        Engine.LoadScene("PreLoad");
        Assert.Same(music, Global.BGM);
        Assert.Equal(9, Global.blitzInfo.Count);

        PlayerData.Gold = 1234;
        Global.hasBlitzSkin[7] = 1;
        Global.hasThreshSkin[1] = 1;
        // Restart resets the statics but keeps the prefs file, so the next PreLoad reads this
        // save.
        Global.SaveData();
        Restart();
        LoadPreLoad();

        Assert.Equal(1234, PlayerData.Gold);
        // Owning two more skins raises the gold bonus from 1 to 1.21, compared to three decimals.
        Assert.Equal(1.21f, Global.BonusGold, 3);
        Assert.False(PlayerData.DailyGold);
    }

    [Fact]
    public void KoreanSystemLanguageReadsTheKoreanColumn()
    {
        // The base constructor sets LANG back to English, so this value holds for this test only.
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        LoadPreLoad();

        Assert.Equal(2, PlayerData.Language);
        Assert.Equal("화면을 터치하세요", Label("MainText_1"));
        Assert.Equal("블리츠크랭크", Global.blitzInfo[0].Name);
    }
}
