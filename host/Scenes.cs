// The host's part of Unity: builds the scenes "PreLoad" and "grab" and the prefabs in code, as the
// editor would have laid them out, wires each button to the handler the scene gives it, and offers
// the typed commands (click, key, wait, grab, call, show) that Program reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Every command advances time in steps of this length; Wait turns seconds into a whole number
    /// of these frames.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    /// <summary>
    /// Only buttons made through Button are listed here, and Click can reach nothing else;
    /// BuildGrab clears it so handlers from an earlier load of the scene are dropped.
    /// </summary>
    static Dictionary<GameObject, Action<GameObject>> clicks = new Dictionary<GameObject, Action<GameObject>>();

    /// <summary>Registers the prefabs and scene builders; then LoadScene("PreLoad") boots the game.</summary>
    public static void Register()
    {
        // Boot later loads these two scenes by these names, so the keys must match the strings
        // passed to Engine.LoadScene.
        Engine.scenes["PreLoad"] = BuildPreLoad;
        Engine.scenes["grab"] = BuildGrab;

        Prefab("Minion_Prefab", 8).AddComponent<Enemy>();
        foreach (string hero in new[] { "Annie", "Ash", "Caitlyn", "Ezreal", "Kassadin", "Lucian", "Morgana", "Soraka",
                                        "Vayne", "Syndra_1", "Darius_1", "Leblanc", "Yasuo", "Zed" })
            Prefab(hero, 9).AddComponent<Enemy>();
        // Reads back the Morgana prefab the loop just registered under "Prefabs/Morgana", so this
        // line has to come after that loop.
        Engine.prefabs["Prefabs/Morgana"].AddComponent<PlaySkillSound>().SkillSound = Resources.Load<AudioClip>("Audio/Morgana_Skill");
        foreach (string label in new[] { "Label_MinusHP", "Label_MinusMana" })
        {
            GameObject go = Prefab(label, 5);
            go.AddComponent<UILabel>();
            go.AddComponent<HideEffect>();
        }
        // These packs get only the layer and BoxCollider2D that Prefab gives every prefab.
        foreach (string pack in new[] { "Evade_HP", "Evade_CoolTime", "Evade_Gold" }) Prefab(pack, 0);
        foreach (string effect in new[] { "Get_HPEffect", "Get_CooltimeEffect" }) Prefab(effect, 0).AddComponent<ParticleDestroy>();
    }

    /// <summary>
    /// Registers under "Prefabs/" plus the name, so "Minion_Prefab" becomes
    /// "Prefabs/Minion_Prefab", then sets the layer and adds a BoxCollider2D to the object
    /// Engine.Prefab returns.
    /// </summary>
    static GameObject Prefab(string name, int layer)
    {
        GameObject go = Engine.Prefab("Prefabs/" + name, new GameObject(name));
        go.layer = layer;
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    /// <summary>
    /// An object made with active false starts hidden, and so do all its children: Click, Grab,
    /// Call and Show all require activeInHierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the new component, not the object; callers reach the object through .gameObject.
    /// </summary>
    static T Make<T>(string name, GameObject parent, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// The handler is given the clicked object, which lets one handler such as GameStart serve
    /// several buttons that differ only by name.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action<GameObject> onClick, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        go.AddComponent<UIButton>();
        clicks[go] = onClick;
        return go;
    }

    static void BuildPreLoad()
    {
        GameObject global = Make("Global", null);
        global.AddComponent<AudioSource>();
        global.AddComponent<GPGS>();
        global.AddComponent<HeyZapInit>();
        global.AddComponent<Global>();

        Language language = Make<Language>("Language", null);
        // Range(1, 3) yields 1, 2 and 3, giving labels MainText_1 to MainText_3 under the Language
        // object.
        language.MainText = Enumerable.Range(1, 3).Select(i => Make<UILabel>("MainText_" + i, language.gameObject)).ToArray();
    }

    static void BuildGrab()
    {
        // Run before any Button call in this scene, so only this load's buttons are clickable.
        clicks.Clear();
        GameObject root = Make("UI Root", null);

        ObjectPool pool = Make<ObjectPool>("ObjectPool", null);
        pool.Parent = Make("PoolParent", null).transform;
        GameObject engineObject = Make("GameEngine", null);
        engineObject.AddComponent<AudioSource>();
        GameEngine e = engineObject.AddComponent<GameEngine>();
        UIManager uiMgr = Make<UIManager>("UIManager", null);
        UpgradeManager upgradeMgr = Make<UpgradeManager>("UpgradeManager", null);
        Make<UnityAdsInitializer>("UnityAdsInitializer", null);

        e.fade = Make("Fade", root);
        foreach (string combo in new[] { "ComboText", "ComboBonus" })
        {
            GameObject go = Make(combo, root);
            go.AddComponent<UILabel>();
            go.AddComponent<TweenPosition>();
            go.AddComponent<TweenAlpha>();
        }

        // Main menu
        e.Main_UI = Make("MainUI", root);
        e.Main_UI.AddComponent<TweenAlpha>();
        GameObject menu = e.Main_UI;
        var starts = new List<GameObject>();
        // All six start buttons share GameStart. Their order matters: starts[0] and starts[2] are
        // read back as StartArcade and StartGrab.
        foreach (string start in new[] { "Button_StartAcrade", "Button_StartRank", "Button_StartGrab", "Button_StartGrabRank",
                                         "Button_StartAcrade_Practice", "Button_StartGrab_Practice" })
            starts.Add(Button(start, menu, e.GameStart));
        starts.Add(Button("Button_StartEvade", menu, e.OpenDodgeMode));
        starts.Add(Button("Button_StartEvadeRank", menu, e.OpenDodgeMode));
        starts.Add(Button("Button_Leaderboard", menu, g => e.ShowLeaderboard()));
        starts.Add(Button("Button_Achievement", menu, g => e.ShowAchivement()));
        // Ten buttons in all: the six starts, the two evade buttons, leaderboard and achievements,
        // in that order.
        e.buttons = starts.Select(b => b.GetComponent<UIButton>()).ToArray();
        e.StartArcade = starts[0].GetComponent<UIButton>();
        e.StartGrab = starts[2].GetComponent<UIButton>();
        // Both help buttons share Tutorial, which receives the clicked object.
        Button("Button_Help_Arcade", menu, e.Tutorial);
        Button("Button_Help_Grab", menu, e.Tutorial);
        e.MainAD = Button("MainAD", menu, g => e.ShowShopGold());
        e.TextBoxes = new[] { Make("TextBox", menu) };
        e.NewModeOpen = Make("NewModeOpen", menu);
        e.ArcadeMode = Make("ArcadeMode", menu);
        e.GrabMode = Make("GrabMode", menu);
        e.SeparateLine = Make("SeparateLine", menu);
        e.GrabMode_UnLock = Make("GrabMode_UnLock", menu);
        e.EvadeMode_UnLock = Make("EvadeMode_UnLock", menu);
        Make<UILabel>("GoldStatusText", menu).gameObject.AddComponent<GoldStatusText>();

        e.Promos = Make("Promos", menu);
        e.Label_Promos = Make<UILabel>("Label_Promos", e.Promos);
        e.Label_Promos_Title = Make<UILabel>("Label_Promos_Title", e.Promos);
        e.Label_Promos_Descript = Make<UILabel>("Label_Promos_Descript", e.Promos);
        e.PromosDownLoad = Make<UILabel>("PromosDownLoad", e.Promos);
        e.Label_Promos_Title_2 = Make<UILabel>("Label_Promos_Title_2", e.Promos);
        e.Label_Promos_Descript_2 = Make<UILabel>("Label_Promos_Descript_2", e.Promos);
        e.PromosDownLoad_2 = Make<UILabel>("PromosDownLoad_2", e.Promos);
        // A second button_Sprite_Syndra is made under NotiPopup. When both are active, Click takes
        // the last match in Engine.objects.
        Button("button_Sprite_Stellar", e.Promos, e.PromosDownload);
        Button("button_Sprite_Syndra", e.Promos, e.PromosDownload);

        // In a round
        e.InGame_UI = Make("InGameUI", root, false);
        // InGame_UI was made inactive, so none of the buttons below can be clicked until it is
        // shown.
        GameObject game = e.InGame_UI;
        Button("Button_Pause", game, g => e.Pause());
        e.Potions = Make("Potions", game);
        // The handler looks up PotionManager only when clicked, so adding the component after
        // Button returns still works.
        Button("Button_HPPotion", e.Potions, g => e.HPPotion(g.GetComponent<PotionManager>())).AddComponent<PotionManager>();
        Button("Button_ManaPotion", e.Potions, g => e.ManaPotion(g.GetComponent<PotionManager>())).AddComponent<PotionManager>();
        e.UltimateUI = Make("UltimateUI", game);
        e.UltGuage = Make<UIProgressBar>("UltGuage", e.UltimateUI);
        // Made hidden: the ult button can only be clicked once something activates it.
        e.btn_Ult = Button("Button_Ult", e.UltimateUI, g => e.UseUlt(), false);
        e.btn_Ult.AddComponent<UISprite>();
        e.FeverUI = Make("FeverUI", game);
        e.Fever_Bar_Back = Make<UISprite>("Fever_Bar_Back", e.FeverUI);
        e.Fever_Bar_Current = Make<UISprite>("Fever_Bar_Current", e.FeverUI);
        e.HP_Bar_Back = Make<UISprite>("HP_Bar_Back", game);
        // The back sprites also carry a UIProgressBar on the same object.
        e.HP_Bar_Back.gameObject.AddComponent<UIProgressBar>();
        e.HP_Bar_Current = Make<UISprite>("HP_Bar_Current", game);
        e.Mana_Bar_Back = Make<UISprite>("Mana_Bar_Back", game);
        e.Mana_Bar_Back.gameObject.AddComponent<UIProgressBar>();
        e.Mana_Bar_Current = Make<UISprite>("Mana_Bar_Current", game);
        e.txt_HPStatus = Make<UILabel>("txt_HPStatus", game);
        e.txt_ManaStatus = Make<UILabel>("txt_ManaStatus", game);
        e.txt_Score = Make<UILabel>("txt_Score", game);
        e.txt_NotEnoughMana = Make("txt_NotEnoughMana", game, false);
        e.Gold_UI = Make("Gold_UI", game);
        e.txt_Gold = Make<UILabel>("txt_Gold", e.Gold_UI);
        e.DamagedEffect = Make("DamagedEffect", game, false);
        e.DamagedEffect.AddComponent<TweenAlpha>();

        // Result screen and tier popup
        e.Result_UI = Make("ResultUI", root, false);
        // The result screen carries its own UIPanel and TweenAlpha, and its button group below has
        // another pair.
        e.Result_UI.AddComponent<UIPanel>();
        e.Result_UI.AddComponent<TweenAlpha>();
        GameObject result = e.Result_UI;
        e.Result_Buttons = Make<TweenAlpha>("ResultButtons", result);
        e.Result_Buttons.gameObject.AddComponent<UIPanel>();
        GameObject resultButtons = e.Result_Buttons.gameObject;
        // The handler passes the button's own UIButton, and the same UIButton is kept in
        // Result_HomeButton.
        e.Result_HomeButton = Button("Button_Home", resultButtons, g => e.StartHome(g.GetComponent<UIButton>())).GetComponent<UIButton>();
        Button("Button_Restart", resultButtons, g => e.StartRestart(g.GetComponent<UIButton>()));
        e.Result_Button_Ranking = Button("Button_Ranking", resultButtons, g => e.ShowLeaderboard());
        // The revive button sits directly under the result screen, not in the faded button group.
        e.ReviveAD = Button("Button_Revive", result, g => e.ShowReviveAD());
        e.Result_BonusGold = Make("Result_BonusGold", result);
        e.Result_Label_BonusGold = Make<UILabel>("Result_Label_BonusGold", e.Result_BonusGold);
        e.Result_DailyBonus = Make("Result_DailyBonus", result);
        e.Result_Label_DailyBonus = Make<UILabel>("Result_Label_DailyBonus", e.Result_DailyBonus);
        e.Result_Label_NextTier = Make<UILabel>("Result_Label_NextTier", result);
        e.Result_Score = Make<UILabel>("Result_Score", result);
        e.txt_ResultScore = Make<UILabel>("txt_ResultScore", result);
        e.txt_BestScore = Make<UILabel>("txt_BestScore", result);
        e.txt_ResultGold = Make<UILabel>("txt_ResultGold", result);
        e.NextTierIndicator = Make("NextTierIndicator", result);
        e.Current_Score_Guage = Make<UISprite>("Current_Score_Guage", e.NextTierIndicator);
        e.Next_Tier = Make<UISprite>("Next_Tier", e.NextTierIndicator);
        e.Current_Tier = Make<UISprite>("Current_Tier", result);
        e.TierUp_UI = Make("TierUpUI", root, false);
        e.TierUp_UI.AddComponent<TweenScale>();
        e.TierImage = Make<UISprite>("TierImage", e.TierUp_UI);
        e.TierText = Make<UILabel>("TierText", e.TierUp_UI);
        // Each popup close passes the panel it belongs to; PopupClose gets that object as its
        // argument.
        Button("Button_TierUpClose", e.TierUp_UI, g => e.PopupClose(e.TierUp_UI));

        // Popups
        e.Pause_UI = Make("PauseUI", root, false);
        Button("Button_Resume", e.Pause_UI, g => e.PopupClose(e.Pause_UI));
        // Shares StartHome with the result screen's home button, each passing its own UIButton.
        Button("Button_PauseHome", e.Pause_UI, g => e.StartHome(g.GetComponent<UIButton>()));
        e.PauseButtons = Make("PauseButtons", e.Pause_UI).transform;
        e.Pause_Label_Promos = Make<UILabel>("Pause_Label_Promos", e.Pause_UI);
        e.Pause_Label_Promos_Title = Make<UILabel>("Pause_Label_Promos_Title", e.Pause_UI);
        e.Pause_Label_Promos_Descript = Make<UILabel>("Pause_Label_Promos_Descript", e.Pause_UI);
        e.Pause_Label_Promos_Title_2 = Make<UILabel>("Pause_Label_Promos_Title_2", e.Pause_UI);
        e.Pause_Label_Promos_Descript_2 = Make<UILabel>("Pause_Label_Promos_Descript_2", e.Pause_UI);

        e.Exit_UI = Make("ExitUI", root, false);
        Button("Button_ExitYes", e.Exit_UI, g => e.ExitGame());
        Button("Button_ExitNo", e.Exit_UI, g => e.PopupClose(e.Exit_UI));
        e.ExitButtons = Make("ExitButtons", e.Exit_UI).transform;
        e.ExitTitle = Make("ExitTitle", e.Exit_UI).transform;
        // Hidden, so its two download labels stay out of Show until ExitPromos is activated.
        e.ExitPromos = Make("ExitPromos", e.Exit_UI, false);
        e.ExitPromosDownLoad = Make<UILabel>("ExitPromosDownLoad", e.ExitPromos);
        e.ExitPromosDownLoad_2 = Make<UILabel>("ExitPromosDownLoad_2", e.ExitPromos);

        e.DodgePanel = Make("DodgeMode", root, false);
        GameObject grabberPage = Make("DodgePage_Grabber", e.DodgePanel);
        // The three grabber buttons share SelectDodgeEnemy, which gets the clicked object to tell
        // them apart.
        foreach (string grabber in new[] { "Button_Dodge_Blitz", "Button_Dodge_Thresh", "Button_Dodge_Nautil" })
            Button(grabber, grabberPage, uiMgr.SelectDodgeEnemy);
        GameObject heroPage = Make("DodgePage_Hero", e.DodgePanel, false);
        // The main menu also has a Button_StartEvade. When the hero page is visible both are
        // active, and Click takes the last match in Engine.objects.
        Button("Button_StartEvade", heroPage, e.GameStart);
        // Page order is grabber first, hero second.
        uiMgr.DodgePages = new[] { grabberPage, heroPage };
        e.Evade_Help_TutoButton = Button("Button_Help_Evade", e.DodgePanel, e.Tutorial);
        Button("Button_DodgeClose", e.DodgePanel, g => e.PopupClose(e.DodgePanel));
        e.DodgeAD = Button("DodgeAD", e.DodgePanel, g => e.ShowShopGold());
        // A hidden box holding a Label_WatchAD label; the shop and upgrade screens get the same
        // kind of box.
        e.DodgeADCoolTime = CoolTime("DodgeADCoolTime", e.DodgePanel);
        e.txt_DodgeGold = Make<UILabel>("txt_DodgeGold", e.DodgePanel);

        e.TutorialPanel = Make("TutorialPanel", root, false);
        e.Tutorial_Arcade = Make("Tutorial_Arcade", e.TutorialPanel, false);
        e.Tutorial_Grab = Make("Tutorial_Grab", e.TutorialPanel, false);
        e.Tutorial_Dodge = Make("Tutorial_Dodge", e.TutorialPanel, false);
        e.Tutorial_Arcade_Kr = Make("Tutorial_Arcade_Kr", e.TutorialPanel, false);
        e.Tutorial_Grab_Kr = Make("Tutorial_Grab_Kr", e.TutorialPanel, false);
        e.Tutorial_Dodge_Kr = Make("Tutorial_Dodge_Kr", e.TutorialPanel, false);
        Button("Button_TutorialClose", e.TutorialPanel, g => e.PopupClose(e.TutorialPanel));

        e.NotiPopup = Make("NotiPopup", root);
        // The Notification component's text field is the label made inside the popup.
        e.NotiPopup.AddComponent<Notification>().text = Make<UILabel>("Label_Notification", e.NotiPopup);
        e.Noti_GameTitle = Make<UILabel>("Noti_GameTitle", e.NotiPopup);
        Button("button_Sprite_Syndra", e.NotiPopup, e.PromosDownload);
        Button("Button_NotiClose", e.NotiPopup, g => e.PopupClose(e.NotiPopup));

        e.GetPanel = Make("GetPanel", root, false);
        e.GetPanel.AddComponent<TweenAlpha>();
        e.GetItem = Make("GetItem", e.GetPanel);
        e.GetLabel_Item = Make<UILabel>("GetLabel_Item", e.GetItem);
        e.GetLabel_Gold = Make<UILabel>("GetLabel_Gold", e.GetItem);
        e.GetItem_Sprite = Make<UISprite>("GetItem_Sprite", e.GetItem);
        e.GetOnlyGold = Make("GetOnlyGold", e.GetPanel);
        e.GetLabel = Make<UILabel>("GetLabel", e.GetOnlyGold);
        // This close goes through HideUI rather than PopupClose.
        Button("Button_GetClose", e.GetPanel, g => e.HideUI(e.GetPanel));

        // Shop and upgrade screens
        GameObject costume = uiMgr.CostumeUI = Make("CostumeUI", root, false);
        // Shop and Upgrade buttons sit on the main menu and share OpenMenuPanel, which gets the
        // clicked object.
        Button("Button_Shop", menu, uiMgr.OpenMenuPanel);
        Button("Button_ShopClose", costume, g => e.PopupClose(costume));
        e.ShopAD = Button("ShopAD", costume, g => e.ShowShopGold());
        e.ShopADCoolTime = CoolTime("ShopADCoolTime", costume);
        e.txt_ShopGold = Make<UILabel>("txt_ShopGold", costume);
        GameObject upgrade = uiMgr.UpgradeUI = Make("UpgradeUI", root, false);
        Button("Button_Upgrade", menu, uiMgr.OpenMenuPanel);
        Button("Button_UpgradeClose", upgrade, g => e.PopupClose(upgrade));
        e.UpgradeAD = Button("UpgradeAD", upgrade, g => e.ShowShopGold());
        e.UpgradeADCoolTime = CoolTime("UpgradeADCoolTime", upgrade);
        e.txt_UpgradeGold = Make<UILabel>("txt_UpgradeGold", upgrade);
        e.ItemStrings = new[] { Make("ItemString", upgrade) };
        e.ADGoldStrings = new[] { Make("ADGoldString", upgrade).transform };
        UpgradTabButtons tabs = Make<UpgradTabButtons>("UpgradTabButtons", upgrade);
        // Every public field of UpgradTabButtons gets a new child named after it: a UIButton for
        // UIButton fields and a UILabel for any other. So every other field must be able to hold a
        // UILabel, or SetValue throws.
        foreach (FieldInfo f in typeof(UpgradTabButtons).GetFields())
            f.SetValue(tabs, f.FieldType == typeof(UIButton) ? Make<UIButton>(f.Name, upgrade) : Make<UILabel>(f.Name, upgrade));
        upgradeMgr.TabButtons = tabs;
        upgradeMgr.txt_Evade_HP_Level = Make<UILabel>("txt_Evade_HP_Level", upgrade);
        upgradeMgr.txt_Evade_Speed_Level = Make<UILabel>("txt_Evade_Speed_Level", upgrade);
        upgradeMgr.txt_Evade_Cooltime_Level = Make<UILabel>("txt_Evade_Cooltime_Level", upgrade);
        uiMgr.txt_BansheeLevel = Make<UILabel>("txt_BansheeLevel", costume);
        uiMgr.txt_ZhonyaLevel = Make<UILabel>("txt_ZhonyaLevel", costume);
        uiMgr.txt_SpiritLevel = Make<UILabel>("txt_SpiritLevel", costume);
        uiMgr.txt_HPPotion = Make<UILabel>("txt_HPPotion", costume);
        uiMgr.txt_ManaPotion = Make<UILabel>("txt_ManaPotion", costume);
        // A second Language object for this scene, separate from PreLoad's.
        Language language = Make<Language>("Language", null);
        // Makes 106 labels, Text_0 to Text_105, all under the hidden upgrade screen.
        language.Text = Enumerable.Range(0, 106).Select(i => Make<UILabel>("Text_" + i, upgrade)).ToArray();

        // The field: grabber skins with their hands, and the play areas
        GameObject players = Make("Players", null);
        // Twenty-one skins in all: Blitz_1 to Blitz_9, then Thresh_1 to Thresh_6 and Nautil_1 to
        // Nautil_6, all created active.
        e.Character = Skins("Blitz", 9, players);
        e.Thresh = Skins("Thresh", 6, players);
        e.Nautilus = Skins("Nautil", 6, players);
        e.TouchArea = Make("TouchArea", null);
        e.DeadArea = Make("DeadArea", null);
        // DeadLine is stored as the BoxCollider2D component itself, not its object.
        e.DeadLine = Make<BoxCollider2D>("DeadLine", e.DeadArea);
        // The kill zone, both ult objects and the evade objects start hidden.
        e.KillZone = Make("KillZone", null, false);
        e.Thresh_Ult = Make("Thresh_Ult", null, false);
        e.Nautil_Ult = Make("Nautil_Ult", null, false);
        e.EvadeMode = Make("EvadeMode", null, false);
        e.EvadeMode_Collider = Make("EvadeMode_Collider", null, false);
    }

    /// <summary>
    /// Returns the hidden box object, not its label.
    /// </summary>
    static GameObject CoolTime(string name, GameObject parent)
    {
        GameObject go = Make(name, parent, false);
        Make<UILabel>("Label_WatchAD", go);
        return go;
    }

    /// <summary>
    /// ToArray runs the lambda once, now. Without it the objects would be created anew on every
    /// enumeration of the result.
    /// </summary>
    static GameObject[] Skins(string prefix, int count, GameObject parent) =>
        Enumerable.Range(1, count).Select(i =>
        {
            GameObject skin = Make(prefix + "_" + i, parent);
            // Under Players at the origin, this puts each skin at world (0, -8, 0).
            skin.transform.localPosition = new Vector3(0, -8, 0);
            skin.AddComponent<Animator>();
            Player p = skin.AddComponent<Player>();
            p.Hand = Make("Hand", skin);
            p.Ult = Make("Ult", skin, false);
            p.GrabWeapon = Make("GrabWeapon", skin, false);
            // With the skin at (0, -8, 0), the hand's local (0, 1, 0) gives world (0, -7, 0).
            p.GrabWeapon.layer = 11;
            p.GrabWeapon.transform.localPosition = new Vector3(0, 1, 0);
            p.GrabWeapon.AddComponent<BoxCollider2D>();
            p.GrabWeapon.AddComponent<GrabHand>();
            // Must come after the parenting and the local position are set. It reads the hand's
            // world position, which GrabTimer measures throws from and returns the hand to.
            p.OriginalHandPos = p.GrabWeapon.transform.position;
            return skin;
        }).ToArray();

    /// <summary>Loads PreLoad, runs a frame, then loads grab and runs a frame: the game's start.</summary>
    public static void Boot()
    {
        // Registration has to come first, since LoadScene finds the builders in Engine.scenes.
        Register();
        Engine.LoadScene("PreLoad");
        // Runs one frame with PreLoad loaded before grab replaces it.
        Engine.Frame(FrameTime);
        Engine.LoadScene("grab");
        Engine.Frame(FrameTime);
    }

    /// <summary>A tap on the active button NAME; the one drawn last (on top) wins. False if disabled.</summary>
    public static bool Click(string name)
    {
        // Needs a name match, activeInHierarchy and an entry in clicks. An unknown or hidden name
        // throws, and the error reaches Program's catch.
        GameObject button = Engine.objects.LastOrDefault(o => o.name == name && o.activeInHierarchy && clicks.ContainsKey(o));
        if (button == null) throw new ArgumentException("no active button " + name);
        // A disabled UIButton runs neither its handler nor a frame.
        if (!button.GetComponent<UIButton>().enabled) return false;
        clicks[button](button);
        // One frame after the handler lets per-frame scripts react before the next command.
        Engine.Frame(FrameTime);
        return true;
    }

    public static void Key(KeyCode key)
    {
        // The key is held for one frame and released for the next, so a per-frame check sees the
        // press on the first frame and the release on the second.
        Engine.HoldKey(key, true);
        Engine.Frame(FrameTime);
        Engine.HoldKey(key, false);
        Engine.Frame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        // Seconds round to whole frames: 0.5 s gives 30 frames, 0.005 s gives Round(0.3) = 0, and
        // a negative wait runs none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
    }

    /// <summary>The flying hand of the grabber in play enters NAME's collider; a resting hand is thrown first.</summary>
    public static void Grab(string name)
    {
        // Only an active object is found by name.
        GameObject target = GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
        Player thrower = Thrower() ?? throw new ArgumentException("no grabber in play");
        // The hand is switched on so the trigger applies to a live object. Grab leaves it active
        // afterwards.
        thrower.GrabWeapon.SetActive(true);
        Engine.Trigger(thrower.GrabWeapon, target);
        Engine.Frame(FrameTime);
    }

    /// <summary>The grabber skin in play, the one active Player.</summary>
    public static Player Thrower() =>
        Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Player>()).FirstOrDefault(p => p != null);

    /// <summary>
    /// A call the scene's other scripts make: OBJECT.METHOD with an optional argument, or
    /// OBJECT.FIELD VALUE, which sets a public field of a component on OBJECT.
    /// </summary>
    public static object Call(string target, string arg = null)
    {
        // Splits at the last dot: "GameEngine.Damaged" gives object "GameEngine" and member
        // "Damaged". A target with no dot makes Substring throw.
        int dot = target.LastIndexOf('.');
        GameObject go = GameObject.Find(target.Substring(0, dot)) ?? throw new ArgumentException("no active object " + target.Substring(0, dot));
        string member = target.Substring(dot + 1);
        // Components are tried in order, and the first one with a match handles the call.
        foreach (Component c in go.components)
        {
            // Methods are matched by public name and by parameter count, none without a value and
            // one with it. If a method and a field both match, the method wins.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == member && x.GetParameters().Length == (arg == null ? 0 : 1));
            FieldInfo f = arg == null ? null : c.GetType().GetField(member);
            if (m == null && f == null) continue;
            object result = null;
            // The string value is converted to the parameter or field type, so "3" becomes 3 for
            // an int. Types Convert.ChangeType cannot reach from a string throw.
            if (m != null) result = m.Invoke(c, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType) });
            else f.SetValue(c, Convert.ChangeType(arg, f.FieldType));
            // The returned value is taken before this frame runs.
            Engine.Frame(FrameTime);
            return result;
        }
        throw new ArgumentException("no method or field " + target);
    }

    /// <summary>The round's time and the enemies on the field, then each active label's name and text.</summary>
    public static IEnumerable<string> Show()
    {
        // Assets are left out, so prefab labels and enemy prefabs are not listed.
        List<GameObject> live = Engine.objects.Where(o => o.activeInHierarchy && !o.IsAsset).ToList();
        yield return "round time: " + GameEngine.GameTimer.ToString("0.0") + " s";
        // Yields "enemies: " followed by nothing when the field is empty.
        yield return "enemies: " + string.Join(", ", live.Where(o => o.GetComponent<Enemy>() != null).Select(o => o.name));
        // Lines are produced lazily, as Program iterates the result.
        foreach (UILabel l in live.Select(o => o.GetComponent<UILabel>()).Where(l => l != null)) yield return l.name + ": " + l.text;
    }
}
