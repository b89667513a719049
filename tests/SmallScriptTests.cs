/*
 * Checks small scripts: the gold status label, the potion effect's lifetime, a skill sound, the
 * pools emptied on going home, and a per-frame logger.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallScriptTests : GameTest
{
    [Fact]
    public void GoldLabelPoolsEffectsSkillSoundAndFrameLogDoTheirWork()
    {
        PlayerPrefs.SetInt("ViewArcade", 1);
        GameEngine engine = MainMenu();
        PlayerData.Gold = 42;
        // UpdateGold copies the static gold into the label.
        GoldStatusText.UpdateGold();
        Assert.Equal("42", Label("GoldStatusText"));

        Scenes.Click("Button_StartAcrade");
        Scenes.Click("Button_HPPotion");
        GameObject effect = GameObject.Find("Get_HPEffect(Clone)");
        Scenes.Wait(0.5f);
        // Toggling the effect restarts its timer: it is still on 0.7 s later and off by 1.05 s.
        effect.SetActive(false);
        effect.SetActive(true);
        Scenes.Wait(0.7f);
        Assert.True(effect.activeSelf);
        Scenes.Wait(0.35f);
        Assert.False(effect.activeSelf);

        GameObject morgana = Object.Instantiate(Global.Morgana);
        morgana.GetComponent<PlaySkillSound>().PlaySkill();
        Assert.Same(Global.Blackshield_Sound, GameEngine.SFX.oneShots.Last());

        Scenes.Wait(1f);
        Assert.NotEmpty(ObjectPool.Minions);
        Assert.NotEmpty(ObjectPool.GetRestoreHP);
        // Going home empties both pools that the round filled.
        engine.Damaged(3);
        Scenes.Click("Button_Home");
        Scenes.Wait(0.6f);
        Assert.Empty(ObjectPool.Minions);
        Assert.Empty(ObjectPool.GetRestoreHP);

        new GameObject("ListTest").AddComponent<ListTest>();
        int before = Debug.logs.Count;
        for (int i = 0; i < 25; i++) Engine.Frame(Scenes.FrameTime);
        // Over 25 frames the logger writes 1 twenty times, then 2 through 6.
        Assert.Equal(Enumerable.Repeat("1", 20).Concat(new[] { "2", "3", "4", "5", "6" }), Debug.logs.Skip(before));
    }
}
