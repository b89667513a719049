/*
 * Sets up the game when it starts and keeps that state available to the rest of the code through
 * static fields. On the first Awake it reads saved progress from PlayerPrefs into PlayerData and
 * Upgrade, picks a language, loads the localized strings, loads prefabs and audio clips from
 * Resources, checks the daily reward date, builds the per-character info lists and computes the
 * gold multiplier. The call order in Awake matters: the strings need the language, the character
 * lists need the strings, and GoldBonus needs both the ownership arrays and the character lists.
 * SaveData writes the current progress back to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class Global : MonoBehaviour
{
	// System
	public static bool isBGM = true;
	/// <summary>
	/// Once set, this stays true for the rest of the process, because static fields outlive scene
	/// loads. Nothing in this class clears it, so the setup in Awake runs at most once per launch.
	/// </summary>
	public static bool bCreated = false;
	public static bool DailyGold = false;
	public static AudioSource BGM;
	public static GPGS google;
	public static HeyZapInit heyZap;
	/// <summary>
	/// Jagged table of localized text. Row 0 holds the general strings and row 1 the character
	/// names. ChracterInfo reads entries 0 through 26 of row 1, so that row must hold at least 27
	/// entries.
	/// </summary>
	public static string[][] Strings;

	private void Awake()
	{
		// A Global that a new load of this scene brings is dropped before it overwrites the
		// static fields of the one that survives scene loads.
		if(bCreated)
		{
			// Destroy takes effect only at the end of the frame, so the return is needed to stop
			// this duplicate from running the loads below.
			Destroy(transform.gameObject);
			return;
		}

		// Keeps the device screen from dimming while the game runs, and asks Unity to aim for 60
		// frames per second.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;

		// These components are taken from this same GameObject. BGM must be present, because the
		// lobby music is played through it further down whenever isBGM is true.
		BGM = GetComponent<AudioSource>();
		google = GetComponent<GPGS>();
		heyZap = GetComponent<HeyZapInit>();

		// DataLoad allocates the ownership arrays that GoldBonus reads. LoadStrings must follow
		// GetLocalLanguage, and ChracterInfo must follow LoadStrings. Reordering these calls
		// leaves a step working with null or unset data.
		DataLoad();
		GetLocalLanguage();
		LoadStrings();
		EnemyLoad();
		ResourceLoad();
		AudioLoad();
		CheckDate();
		ChracterInfo();
		GoldBonus();

		if(isBGM)
		{
			// Lobby is assigned by AudioLoad, which has already run by this point.
			BGM.clip = Lobby;
			BGM.Play();
		}
		// bCreated is static, so only the first Global instance is marked to survive scene loads.
		if(!bCreated)
		{
			// Scene change를 하여도 남아있도록 함
			DontDestroyOnLoad(transform.gameObject);
			bCreated = true;
		}
	}

	/// <summary>
	/// Removes every saved PlayerPrefs key, including Date and the skin ownership. The static
	/// values already loaded stay in memory until DataLoad runs again.
	/// </summary>
	private void ResetData() // 데이터 삭제 하기!!!!
	{
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Fills the four character lists once per launch. The lists are initialized where they are
	/// declared and this method only appends, so a second call would double them. The Blitzcrank,
	/// Thresh and Nautilus lists get 9, 6 and 6 entries, matching hasBlitzSkin, hasThreshSkin and
	/// hasNautilusSkin. GoldBonus pairs list entry i with array slot i, so reordering or inserting
	/// an entry changes which ownership flag each bonus is tied to.
	/// </summary>
	private void ChracterInfo()
	{
		// Names come from consecutive slots of Strings[1]: slots 0 to 8 for Blitzcrank, 9 to 14
		// for Thresh, 15 to 20 for Nautilus and 21 to 26 for the dodge characters. Adding a name
		// anywhere shifts every later slot.
		Blitzcrank auto = new Blitzcrank(Strings[1][0], 0, 0);
		blitzInfo.Add(auto);

		Blitzcrank second = new Blitzcrank(Strings[1][1], 3000, 3);
		blitzInfo.Add(second);

		Blitzcrank third = new Blitzcrank(Strings[1][2], 3000, 3);
		blitzInfo.Add(third);

		Blitzcrank fourth = new Blitzcrank(Strings[1][3], 5000, 6);
		blitzInfo.Add(fourth);

		Blitzcrank fifth = new Blitzcrank(Strings[1][4], 5000, 6);
		blitzInfo.Add(fifth);

		Blitzcrank sixth = new Blitzcrank(Strings[1][5], 7000, 9);
		blitzInfo.Add(sixth);

		Blitzcrank seventh = new Blitzcrank(Strings[1][6], 7000, 9);
		blitzInfo.Add(seventh);

		Blitzcrank eighth = new Blitzcrank(Strings[1][7], 10000, 15);
		blitzInfo.Add(eighth);

		Blitzcrank ninth = new Blitzcrank(Strings[1][8], 10000, 15);
		blitzInfo.Add(ninth);

		// The Thresh names start at slot 9 because the nine Blitzcrank entries take slots 0 to 8.
		Thresh auto2 = new Thresh(Strings[1][9], 0, 0);
		threshInfo.Add(auto2);

		Thresh second2 = new Thresh(Strings[1][10], 5000, 6);
		threshInfo.Add(second2);

		Thresh third2 = new Thresh(Strings[1][11], 5000, 6);
		threshInfo.Add(third2);

		Thresh fourth2 = new Thresh(Strings[1][12], 5000, 6);
		threshInfo.Add(fourth2);

		Thresh fifth2 = new Thresh(Strings[1][13], 7000, 9);
		threshInfo.Add(fifth2);

		Thresh sixth2 = new Thresh(Strings[1][14], 10000, 15);
		threshInfo.Add(sixth2);

		// The Nautilus names start at slot 15, after the 9 Blitzcrank and 6 Thresh entries.
		Nautilus auto3 = new Nautilus(Strings[1][15], 0, 0);
		nautilInfo.Add(auto3);

		Nautilus second3 = new Nautilus(Strings[1][16], 5000, 6);
		nautilInfo.Add(second3);

		Nautilus third3 = new Nautilus(Strings[1][17], 5000, 6);
		nautilInfo.Add(third3);

		Nautilus fourth3 = new Nautilus(Strings[1][18], 7000, 9);
		nautilInfo.Add(fourth3);

		Nautilus fifth3 = new Nautilus(Strings[1][19], 7000, 9);
		nautilInfo.Add(fifth3);

		Nautilus sixth3 = new Nautilus(Strings[1][20], 10000, 15);
		nautilInfo.Add(sixth3);

		// DodgeCharacterInfo takes one number instead of two. GoldBonus never reads this list, so
		// dodge characters never add to BonusGold.
		DodgeCharacterInfo auto4 = new DodgeCharacterInfo(Strings[1][21], 0);
		Dodge_CharacterInfo.Add(auto4);

		DodgeCharacterInfo second4 = new DodgeCharacterInfo(Strings[1][22], 5000);
		Dodge_CharacterInfo.Add(second4);

		DodgeCharacterInfo third4 = new DodgeCharacterInfo(Strings[1][23], 10000);
		Dodge_CharacterInfo.Add(third4);

		DodgeCharacterInfo fourth4 = new DodgeCharacterInfo(Strings[1][24], 10000);
		Dodge_CharacterInfo.Add(fourth4);

		DodgeCharacterInfo fifth4 = new DodgeCharacterInfo(Strings[1][25], 20000);
		Dodge_CharacterInfo.Add(fifth4);

		DodgeCharacterInfo sixth4 = new DodgeCharacterInfo(Strings[1][26], 20000);
		Dodge_CharacterInfo.Add(sixth4);
	}

	/// <summary>
	/// Allocates new ownership arrays, then copies each saved value into PlayerData and, for skins
	/// and dodge characters, into the matching array slot. Each GetInt default is the value a fresh
	/// install starts with.
	/// </summary>
	private void DataLoad()
	{
		hasBlitzSkin = new int[9];
		hasThreshSkin = new int[6];
		hasNautilusSkin = new int[6];
		hasDodgeCharacter = new int[6];

		// 기존 데이터 불러오기
		#region 일반 데이터
		PlayerData.Gold = PlayerPrefs.GetInt("Gold", 0); // 키값 Gold로 저장되어 있을 경우 불러오고 없을 경우 default 0
		PlayerData.RP = PlayerPrefs.GetInt("RP", 0);     // 키값 RP로 저장되어 있을 경우 불러오고 없을 경우 default 0
		
		// Score
		PlayerData.ArcadeBestScore = PlayerPrefs.GetInt("ArcadeScore", 0);
		PlayerData.GrabBestScore = PlayerPrefs.GetInt("GrabScore", 0);
		PlayerData.Evade_BestTime_Blitz = PlayerPrefs.GetInt("Evade_BestTime_Blitz", 0);
		PlayerData.Evade_BestTime_Thresh = PlayerPrefs.GetInt("Evade_BestTime_Thresh", 0);
		PlayerData.Evade_BestTime_Nautil = PlayerPrefs.GetInt("Evade_BestTime_Nautil", 0);

		PlayerData.bSelectedSkin = PlayerPrefs.GetInt("SelectSkin", 0);

		PlayerData.bSelectedDodgeHero = PlayerPrefs.GetInt("bSelectedDodgeHero", 0);
		PlayerData.DodgeController = PlayerPrefs.GetInt("DodgeController", 0);

		// 포션
		PlayerData.HP_Potion = PlayerPrefs.GetInt("HP_Potion", 3);
		PlayerData.Mana_Potion = PlayerPrefs.GetInt("Mana_Potion", 3);

		// RankScore
		PlayerData.RankArcade_Score = PlayerPrefs.GetInt("RankArcade_Score", 0);
		PlayerData.RankGrab_Score = PlayerPrefs.GetInt("RankGrab_Score", 0);
		PlayerData.RankEvade_Blitz_Score = PlayerPrefs.GetInt("RankEvade_Blitz_Score", 0);
		PlayerData.RankEvade_Thresh_Score = PlayerPrefs.GetInt("RankEvade_Thresh_Score", 0);
		PlayerData.RankEvade_Nautil_Score = PlayerPrefs.GetInt("RankEvade_Nautil_Score", 0);

		PlayerData.bVansh = PlayerPrefs.GetInt("bVansh", 0);
		PlayerData.bZhonya = PlayerPrefs.GetInt("bZhonya", 0);
		PlayerData.bSpirit = PlayerPrefs.GetInt("bSpirit", 0);

		PlayerData.BansheeLevel = PlayerPrefs.GetInt("BansheeLevel", 0);
		PlayerData.ZhonyaLevel = PlayerPrefs.GetInt("ZhonyaLevel", 0);
		PlayerData.SpiritLevel = PlayerPrefs.GetInt("SpiritLevel", 0);
		#endregion

		#region 블리츠
		// 스킨
		PlayerData.bSkin_1 = PlayerPrefs.GetInt("Skin_1", 1); // 스킨 보유 유무
		// Skin_1 defaults to 1, so on a fresh install the first Blitzcrank skin counts as owned.
		// The first Thresh and Nautilus skins default to 0.
		hasBlitzSkin[0] = PlayerData.bSkin_1;

		PlayerData.bSkin_2 = PlayerPrefs.GetInt("Skin_2", 0);
		hasBlitzSkin[1] = PlayerData.bSkin_2;

		PlayerData.bSkin_3 = PlayerPrefs.GetInt("Skin_3", 0);
		hasBlitzSkin[2] = PlayerData.bSkin_3;

		PlayerData.bSkin_4 = PlayerPrefs.GetInt("Skin_4", 0);
		hasBlitzSkin[3] = PlayerData.bSkin_4;

		PlayerData.bSkin_5 = PlayerPrefs.GetInt("Skin_5", 0);
		hasBlitzSkin[4] = PlayerData.bSkin_5;

		PlayerData.bSkin_6 = PlayerPrefs.GetInt("Skin_6", 0);
		hasBlitzSkin[5] = PlayerData.bSkin_6;

		PlayerData.bSkin_7 = PlayerPrefs.GetInt("Skin_7", 0);
		hasBlitzSkin[6] = PlayerData.bSkin_7;

		PlayerData.bSkin_8 = PlayerPrefs.GetInt("Skin_8", 0);
		hasBlitzSkin[7] = PlayerData.bSkin_8;

		PlayerData.bSkin_9 = PlayerPrefs.GetInt("Skin_9", 0);
		hasBlitzSkin[8] = PlayerData.bSkin_9;
		#endregion

		#region Thresh
		PlayerData.tSkin_1 = PlayerPrefs.GetInt("Thresh_Skin_1", 0);
		hasThreshSkin[0] = PlayerData.tSkin_1;

		PlayerData.tSkin_2 = PlayerPrefs.GetInt("Thresh_Skin_2", 0);
		hasThreshSkin[1] = PlayerData.tSkin_2;

		PlayerData.tSkin_3 = PlayerPrefs.GetInt("Thresh_Skin_3", 0);
		hasThreshSkin[2] = PlayerData.tSkin_3;

		PlayerData.tSkin_4 = PlayerPrefs.GetInt("Thresh_Skin_4", 0);
		hasThreshSkin[3] = PlayerData.tSkin_4;

		PlayerData.tSkin_5 = PlayerPrefs.GetInt("Thresh_Skin_5", 0);
		hasThreshSkin[4] = PlayerData.tSkin_5;

		PlayerData.tSkin_6 = PlayerPrefs.GetInt("Thresh_Skin_6", 0);
		hasThreshSkin[5] = PlayerData.tSkin_6;
		#endregion

		#region Nautilus
		// These keys spell "skin" in lowercase, unlike the Blitzcrank and Thresh keys. PlayerPrefs
		// keys are case sensitive, so SaveData must use exactly the same spelling.
		PlayerData.nSkin_1 = PlayerPrefs.GetInt("Nautil_skin_1", 0);
		hasNautilusSkin[0] = PlayerData.nSkin_1;

		PlayerData.nSkin_2 = PlayerPrefs.GetInt("Nautil_skin_2", 0);
		hasNautilusSkin[1] = PlayerData.nSkin_2;

		PlayerData.nSkin_3 = PlayerPrefs.GetInt("Nautil_skin_3", 0);
		hasNautilusSkin[2] = PlayerData.nSkin_3;

		PlayerData.nSkin_4 = PlayerPrefs.GetInt("Nautil_skin_4", 0);
		hasNautilusSkin[3] = PlayerData.nSkin_4;

		PlayerData.nSkin_5 = PlayerPrefs.GetInt("Nautil_skin_5", 0);
		hasNautilusSkin[4] = PlayerData.nSkin_5;

		PlayerData.nSkin_6 = PlayerPrefs.GetInt("Nautil_skin_6", 0);
		hasNautilusSkin[5] = PlayerData.nSkin_6;
		#endregion

		#region DodgeCharacter
		// Only the first dodge character defaults to owned.
		PlayerData.DodgeChar_1 = PlayerPrefs.GetInt("DodgeChar_1", 1);
		hasDodgeCharacter[0] = PlayerData.DodgeChar_1;

		PlayerData.DodgeChar_2 = PlayerPrefs.GetInt("DodgeChar_2", 0);
		hasDodgeCharacter[1] = PlayerData.DodgeChar_2;

		PlayerData.DodgeChar_3 = PlayerPrefs.GetInt("DodgeChar_3", 0);
		hasDodgeCharacter[2] = PlayerData.DodgeChar_3;

		PlayerData.DodgeChar_4 = PlayerPrefs.GetInt("DodgeChar_4", 0);
		hasDodgeCharacter[3] = PlayerData.DodgeChar_4;

		PlayerData.DodgeChar_5 = PlayerPrefs.GetInt("DodgeChar_5", 0);
		hasDodgeCharacter[4] = PlayerData.DodgeChar_5;

		PlayerData.DodgeChar_6 = PlayerPrefs.GetInt("DodgeChar_6", 0);
		hasDodgeCharacter[5] = PlayerData.DodgeChar_6;
		#endregion
		
		PlayerData.bOpenGrabMode = PlayerPrefs.GetInt("OpenGrab", 0);
		PlayerData.bOpenEvadeMode = PlayerPrefs.GetInt("OpenEvade", 0);

		// Tutorial
		PlayerData.bViewArcadeTuto = PlayerPrefs.GetInt("ViewArcade", 0);
		PlayerData.bViewGrabTuto = PlayerPrefs.GetInt("ViewGrab", 0);
		PlayerData.bViewDodgeTuto = PlayerPrefs.GetInt("bViewDodgeTuto", 0);

		// Promotion
		PlayerData.bDownPromotion = PlayerPrefs.GetInt("Promotion", 0);
		PlayerData.bDownPromotion_2 = PlayerPrefs.GetInt("bDownPromotion_2", 0);
		PlayerData.bDownPromotion_3 = PlayerPrefs.GetInt("bDownPromotion_3", 0);
		PlayerData.bDownPromotion_4 = PlayerPrefs.GetInt("bDownPromotion_4", 0);

		// Character
		PlayerData.SelectedCharacter = PlayerPrefs.GetInt("Character", 0);

		#region 업그레이드
		// Normal
		Upgrade.HP_Level = PlayerPrefs.GetInt("HP_Level", 0);
		Upgrade.Mana_Level = PlayerPrefs.GetInt("Mana_Level", 0);
		Upgrade.ManaRegen_Level = PlayerPrefs.GetInt("ManaRegen_Level", 0);
		Upgrade.GrabSpeed_Level = PlayerPrefs.GetInt("GrabSpeed_Level", 0);

		// Thresh
		Upgrade.Thresh_HP_Level = PlayerPrefs.GetInt("Thresh_HP_Level", 0);
		Upgrade.Thresh_Mana_Level =  PlayerPrefs.GetInt("Thresh_Mana_Level", 0);
		Upgrade.Thresh_ManaRegen_Level = PlayerPrefs.GetInt("Thresh_ManaRegen_Level", 0);
		Upgrade.Thresh_GrabSpeed_Level = PlayerPrefs.GetInt("Thresh_GrabSpeed_Level", 0);

		// Nautil
		Upgrade.Nautil_HP_Level = PlayerPrefs.GetInt("Nautil_HP_Level", 0);
		Upgrade.Nautil_Mana_Level = PlayerPrefs.GetInt("Nautil_Mana_Level", 0);
		Upgrade.Nautil_ManaRegen_Level = PlayerPrefs.GetInt("Nautil_ManaRegen_Level", 0);
		Upgrade.Nautil_GrabSpeed_Level = PlayerPrefs.GetInt("Nautil_GrabSpeed_Level", 0);

		// Evade
		Upgrade.Evade_HP_Level = PlayerPrefs.GetInt("Evade_HP_Level", 0);
		Upgrade.Evade_Speed_Level = PlayerPrefs.GetInt("Evade_Speed_Level", 0);
		Upgrade.Evade_Cooltime_Level = PlayerPrefs.GetInt("Evade_Cooltime_Level", 0);
		#endregion
		
		// The reward time is stored as a string because PlayerPrefs has no setter for long values.
		// long.Parse throws if the stored text is not an integer. A missing key gives "0", which
		// parses to 0.
		PlayerData.rewardTime = long.Parse(PlayerPrefs.GetString("RewardTime", "0"));
		
		PlayerData.Date = PlayerPrefs.GetInt("Date", 0);
		// Convert.ToBoolean accepts "True" and "False" in any letter case, which covers the
		// bool.ToString output that CheckDate stores. Any other text throws a FormatException.
		PlayerData.DailyGold = System.Convert.ToBoolean(PlayerPrefs.GetString("Daily", "false"));
	}
	
	void CheckDate()
	{
		// Today is read through three separate DateTime.Today calls. If the date changes between
		// them, the parts can come from different days.
		int year = System.DateTime.Today.Year;
		int month = System.DateTime.Today.Month;
		int day = System.DateTime.Today.Day;

		// Packs the local date into one integer in the form yyyymmdd. For example, month 3 and day
		// 7 add 307 to year×10000. Month×100+day stays below 10000 and day stays below 100, so
		// comparing the integers gives the same order as comparing the calendar dates.
		int today = year * 10000 + month * 100 + day;

		// Only the first launch on a date later than the stored one grants the daily reward and
		// records the new date. Any later launch on the same day sets the flag to false. If the
		// device clock is set back, the flag stays false until the date passes the stored one
		// again.
		if(PlayerData.Date < today)
		{
			PlayerData.Date = today;
			PlayerPrefs.SetInt("Date", PlayerData.Date);
			PlayerData.DailyGold = true;
			// The flag is saved as bool.ToString text ("True" or "False"), which is the form
			// DataLoad parses with Convert.ToBoolean.
			PlayerPrefs.SetString("Daily", PlayerData.DailyGold.ToString());
		}
		else
		{
			PlayerData.DailyGold = false;
			PlayerPrefs.SetString("Daily", PlayerData.DailyGold.ToString());
		}
	}

	/// <summary>
	/// Resources.Load returns null when no asset exists at a path, so a renamed prefab leaves its
	/// field null without any error here. The Syndra and Darius fields load assets whose names end
	/// in "_1".
	/// </summary>
	void EnemyLoad()
	{
		Annie = Resources.Load<GameObject>("Prefabs/Annie");
		Ash = Resources.Load<GameObject>("Prefabs/Ash");
		Caitlyn = Resources.Load<GameObject>("Prefabs/Caitlyn");
		Ezreal = Resources.Load<GameObject>("Prefabs/Ezreal");
		Kassadin = Resources.Load<GameObject>("Prefabs/Kassadin");
		Lucian = Resources.Load<GameObject>("Prefabs/Lucian");
		Morgana = Resources.Load<GameObject>("Prefabs/Morgana");
		Soraka = Resources.Load<GameObject>("Prefabs/Soraka");
		Vayne = Resources.Load<GameObject>("Prefabs/Vayne");
		Syndra = Resources.Load<GameObject>("Prefabs/Syndra_1");
		Darius = Resources.Load<GameObject>("Prefabs/Darius_1");
		Leblanc = Resources.Load<GameObject>("Prefabs/Leblanc");
		Yasuo = Resources.Load<GameObject>("Prefabs/Yasuo");
		Zed = Resources.Load<GameObject>("Prefabs/Zed");
		Zed_Shadow = Resources.Load<GameObject>("Prefabs/Zed_Shadow");
		Leblanc_Sigil = Resources.Load<GameObject>("Prefabs/Leblanc_Sigil");
		Leblanc_ReturnEffect = Resources.Load<GameObject>("Prefabs/Leblanc_ReturnEffect");
		WindWall = Resources.Load<GameObject>("Prefabs/WindWall");
		Minion = Resources.Load<GameObject>("Prefabs/Minion_Prefab");
		Enemy_HpBar = Resources.Load<GameObject>("Prefabs/EnemyHP_Back");
	}

	/// <summary>
	/// Loads shared effect, UI-label and pickup prefabs into static fields. Code elsewhere reads
	/// them from these fields, and this is the only place they are assigned.
	/// </summary>
	void ResourceLoad()
	{
		CoinParticle = Resources.Load<GameObject>("Prefabs/CoinParticle");
		Lightning = Resources.Load<GameObject>("Prefabs/LightningAttack");
		ThreshAttack = Resources.Load<GameObject>("Prefabs/ThreshAttack");
		NautilAttack = Resources.Load<GameObject>("Prefabs/NautilAttack");

		GoldUI = Resources.Load<GameObject>("Prefabs/Label_Gold");
		Minus_HP = Resources.Load<GameObject>("Prefabs/Label_MinusHP");
		Minus_Mana = Resources.Load<GameObject>("Prefabs/Label_MinusMana");

		Evade_Player_HPBar = Resources.Load<GameObject>("Prefabs/Evade_HPBAR");
		Evade_HpPack = Resources.Load<GameObject>("Prefabs/Evade_HP");
		Evade_CoolTimePack = Resources.Load<GameObject>("Prefabs/Evade_CoolTime");
		Evade_Gold = Resources.Load<GameObject>("Prefabs/Evade_Gold");

		Flash = Resources.Load<GameObject>("Prefabs/Flash");
		
		Get_CooltimeEffect = Resources.Load<GameObject>("Prefabs/Get_CooltimeEffect");
		Get_HPEffect = Resources.Load<GameObject>("Prefabs/Get_HPEffect");

		MoveArrow = Resources.Load<GameObject>("Prefabs/MoveArrow");
		Zed_ShadowEffect = Resources.Load<GameObject>("Prefabs/Effect_ShadowSwitching");

		Banshee = Resources.Load<GameObject>("Prefabs/Banshee");
}

	/// <summary>
	/// Must run before Awake starts the lobby music, which uses the Lobby clip. Some clip fields
	/// load from paths whose names differ from the field name, such as Blackshield_Sound, which
	/// loads "Audio/Morgana_Skill".
	/// </summary>
	void AudioLoad()
	{
		#region Audio
		// BGM
		Lobby = Resources.Load<AudioClip>("Audio/Lobby");
		BGM_Sound = Resources.Load<AudioClip>("Audio/BGM");

		// System
		BuyItem = Resources.Load<AudioClip>("Audio/BuyItem");
		Dead = Resources.Load<AudioClip>("Audio/Dead");
		Grabbed = Resources.Load<AudioClip>("Audio/Grabbed");
		GrabStart = Resources.Load<AudioClip>("Audio/GrabStart");
		HeroKill = Resources.Load<AudioClip>("Audio/HeroKill");
		LightningSound = Resources.Load<AudioClip>("Audio/LightningSound");
		Start = Resources.Load<AudioClip>("Audio/Start");
		Start_Sound = Resources.Load<AudioClip>("Audio/Start_Sound");
		Ultimate = Resources.Load<AudioClip>("Audio/Ultimate");

		// Lobby
		GetGold = Resources.Load<AudioClip>("Audio/GetGold");
		BaseButton = Resources.Load<AudioClip>("Audio/BaseButton");

		// Arcade
		Warning = Resources.Load<AudioClip>("Audio/Warning");
		SmallHit = Resources.Load<AudioClip>("Audio/SmallHit");
		HeroHit = Resources.Load<AudioClip>("Audio/HeroHit");
		GetGoldAD = Resources.Load<AudioClip>("Audio/GetGoldAD");

		// Thresh
		Thresh_Attack = Resources.Load<AudioClip>("Audio/Thresh_Attack");
		Thresh_Grabbed = Resources.Load<AudioClip>("Audio/Thresh_Grabbed");
		Thresh_GrabStart = Resources.Load<AudioClip>("Audio/Thresh_GrabStart");
		Thresh_Ult = Resources.Load<AudioClip>("Audio/Thresh_Ult");
		Thresh_Damage = Resources.Load<AudioClip>("Audio/Thresh_Damage");
		Thresh_HeroDamage = Resources.Load<AudioClip>("Audio/Thresh_HeroDamage");
		Thresh_Dead = Resources.Load<AudioClip>("Audio/Thresh_Dead");

		// Nautilus
		Nautil_Attack = Resources.Load<AudioClip>("Audio/Nautil_Attack");
		Nautil_Grabbed = Resources.Load<AudioClip>("Audio/Nautil_Grabbed");
		Nautil_GrabStart = Resources.Load<AudioClip>("Audio/Nautil_GrabStart");
		Nautil_Ult = Resources.Load<AudioClip>("Audio/Nautil_Ult");
		Nautil_Damage = Resources.Load<AudioClip>("Audio/Nautil_Damage");
		Nautil_HeroDamage = Resources.Load<AudioClip>("Audio/Nautil_HeroDamage");
		Nautil_Dead = Resources.Load<AudioClip>("Audio/Nautil_Dead");

		// Evade
		Flash_Sound = Resources.Load<AudioClip>("Audio/Flash");
		Blackshield_Sound = Resources.Load<AudioClip>("Audio/Morgana_Skill");
		Zhonya_Sound = Resources.Load<AudioClip>("Audio/Zhonya");
		CooldownSound = Resources.Load<AudioClip>("Audio/CooldownSound");
		RestoreHP = Resources.Load<AudioClip>("Audio/RestoreHP");

		Leblanc_w_Return = Resources.Load<AudioClip>("Audio/Leblanc_w_Return");
		Leblanc_w_Start = Resources.Load<AudioClip>("Audio/Leblanc_w_Start");

		Yasuo_w = Resources.Load<AudioClip>("Audio/Yasuo_w");
		Zed_w_Start = Resources.Load<AudioClip>("Audio/Zed_w_Start");
		Zed_w_Move = Resources.Load<AudioClip>("Audio/Zed_w_Move"); 
		Zed_w_Disappear = Resources.Load<AudioClip>("Audio/Zed_w_Disappear");

		#endregion
	}
	
	/// <summary>
	/// Writes progress to PlayerPrefs. It first copies each ownership array slot into its
	/// PlayerData field, then saves those fields, so the arrays decide what is stored. A value
	/// written only to a PlayerData skin or dodge field is replaced by the array value before
	/// saving. Potions, promotions, rewardTime, Date and Daily are not written here.
	/// </summary>
	public static void SaveData()
	{
		#region 일반 데이터
		PlayerPrefs.SetInt("Gold", PlayerData.Gold);
		PlayerPrefs.SetInt("RP", PlayerData.RP);
		PlayerPrefs.SetInt("ArcadeScore", PlayerData.ArcadeBestScore);
		PlayerPrefs.SetInt("GrabScore", PlayerData.GrabBestScore);
		PlayerPrefs.SetInt("Evade_BestTime_Blitz", PlayerData.Evade_BestTime_Blitz);
		PlayerPrefs.SetInt("Evade_BestTime_Thresh", PlayerData.Evade_BestTime_Thresh);
		PlayerPrefs.SetInt("Evade_BestTime_Nautil", PlayerData.Evade_BestTime_Nautil);
		PlayerPrefs.SetInt("SelectSkin", PlayerData.bSelectedSkin);
		PlayerPrefs.SetInt("bSelectedDodgeHero", PlayerData.bSelectedDodgeHero);
		PlayerPrefs.SetInt("DodgeController", PlayerData.DodgeController);
		PlayerPrefs.SetInt("bVansh", PlayerData.bVansh);
		PlayerPrefs.SetInt("bZhonya", PlayerData.bZhonya);
		PlayerPrefs.SetInt("bSpirit", PlayerData.bSpirit);
		PlayerPrefs.SetInt("BansheeLevel", PlayerData.BansheeLevel);
		PlayerPrefs.SetInt("ZhonyaLevel", PlayerData.ZhonyaLevel);
		PlayerPrefs.SetInt("SpiritLevel", PlayerData.SpiritLevel);

		// The arrays are indexed directly, so DataLoad must have allocated them before this static
		// method is called. Otherwise this line throws a NullReferenceException.
		PlayerData.bSkin_1 = hasBlitzSkin[0];
		PlayerData.bSkin_2 = hasBlitzSkin[1];
		PlayerData.bSkin_3 = hasBlitzSkin[2];
		PlayerData.bSkin_4 = hasBlitzSkin[3];
		PlayerData.bSkin_5 = hasBlitzSkin[4];
		PlayerData.bSkin_6 = hasBlitzSkin[5];
		PlayerData.bSkin_7 = hasBlitzSkin[6];
		PlayerData.bSkin_8 = hasBlitzSkin[7];
		PlayerData.bSkin_9 = hasBlitzSkin[8];

		PlayerData.tSkin_1 = hasThreshSkin[0];
		PlayerData.tSkin_2 = hasThreshSkin[1];
		PlayerData.tSkin_3 = hasThreshSkin[2];
		PlayerData.tSkin_4 = hasThreshSkin[3];
		PlayerData.tSkin_5 = hasThreshSkin[4];
		PlayerData.tSkin_6 = hasThreshSkin[5];

		PlayerData.nSkin_1 = hasNautilusSkin[0];
		PlayerData.nSkin_2 = hasNautilusSkin[1];
		PlayerData.nSkin_3 = hasNautilusSkin[2];
		PlayerData.nSkin_4 = hasNautilusSkin[3];
		PlayerData.nSkin_5 = hasNautilusSkin[4];
		PlayerData.nSkin_6 = hasNautilusSkin[5];

		PlayerData.DodgeChar_1 = hasDodgeCharacter[0];
		PlayerData.DodgeChar_2 = hasDodgeCharacter[1];
		PlayerData.DodgeChar_3 = hasDodgeCharacter[2];
		PlayerData.DodgeChar_4 = hasDodgeCharacter[3];
		PlayerData.DodgeChar_5 = hasDodgeCharacter[4];
		PlayerData.DodgeChar_6 = hasDodgeCharacter[5];

		PlayerPrefs.SetInt("Skin_1", PlayerData.bSkin_1);
		PlayerPrefs.SetInt("Skin_2", PlayerData.bSkin_2);
		PlayerPrefs.SetInt("Skin_3", PlayerData.bSkin_3);
		PlayerPrefs.SetInt("Skin_4", PlayerData.bSkin_4);
		PlayerPrefs.SetInt("Skin_5", PlayerData.bSkin_5);
		PlayerPrefs.SetInt("Skin_6", PlayerData.bSkin_6);
		PlayerPrefs.SetInt("Skin_7", PlayerData.bSkin_7);
		PlayerPrefs.SetInt("Skin_8", PlayerData.bSkin_8);
		PlayerPrefs.SetInt("Skin_9", PlayerData.bSkin_9);

		PlayerPrefs.SetInt("Thresh_Skin_1", PlayerData.tSkin_1);
		PlayerPrefs.SetInt("Thresh_Skin_2", PlayerData.tSkin_2);
		PlayerPrefs.SetInt("Thresh_Skin_3", PlayerData.tSkin_3);
		PlayerPrefs.SetInt("Thresh_Skin_4", PlayerData.tSkin_4);
		PlayerPrefs.SetInt("Thresh_Skin_5", PlayerData.tSkin_5);
		PlayerPrefs.SetInt("Thresh_Skin_6", PlayerData.tSkin_6);

		PlayerPrefs.SetInt("Nautil_skin_1", PlayerData.nSkin_1);
		PlayerPrefs.SetInt("Nautil_skin_2", PlayerData.nSkin_2);
		PlayerPrefs.SetInt("Nautil_skin_3", PlayerData.nSkin_3);
		PlayerPrefs.SetInt("Nautil_skin_4", PlayerData.nSkin_4);
		PlayerPrefs.SetInt("Nautil_skin_5", PlayerData.nSkin_5);
		PlayerPrefs.SetInt("Nautil_skin_6", PlayerData.nSkin_6);

		PlayerPrefs.SetInt("DodgeChar_1", PlayerData.DodgeChar_1);
		PlayerPrefs.SetInt("DodgeChar_2", PlayerData.DodgeChar_2);
		PlayerPrefs.SetInt("DodgeChar_3", PlayerData.DodgeChar_3);
		PlayerPrefs.SetInt("DodgeChar_4", PlayerData.DodgeChar_4);
		PlayerPrefs.SetInt("DodgeChar_5", PlayerData.DodgeChar_5);
		PlayerPrefs.SetInt("DodgeChar_6", PlayerData.DodgeChar_6);

		PlayerPrefs.SetInt("OpenGrab", PlayerData.bOpenGrabMode);
		PlayerPrefs.SetInt("OpenEvade", PlayerData.bOpenEvadeMode);
		
		PlayerPrefs.SetInt("ViewArcade", PlayerData.bViewArcadeTuto);
		PlayerPrefs.SetInt("ViewGrab", PlayerData.bViewGrabTuto);
		PlayerPrefs.SetInt("bViewDodgeTuto", PlayerData.bViewDodgeTuto);

		PlayerPrefs.SetInt("Character", PlayerData.SelectedCharacter);

		// 업그레이드
		PlayerPrefs.SetInt("HP_Level", Upgrade.HP_Level);
		PlayerPrefs.SetInt("Mana_Level", Upgrade.Mana_Level);
		PlayerPrefs.SetInt("ManaRegen_Level", Upgrade.ManaRegen_Level);
		PlayerPrefs.SetInt("GrabSpeed_Level", Upgrade.GrabSpeed_Level);

		PlayerPrefs.SetInt("Thresh_HP_Level", Upgrade.Thresh_HP_Level);
		PlayerPrefs.SetInt("Thresh_Mana_Level", Upgrade.Thresh_Mana_Level);
		PlayerPrefs.SetInt("Thresh_ManaRegen_Level", Upgrade.Thresh_ManaRegen_Level);
		PlayerPrefs.SetInt("Thresh_GrabSpeed_Level", Upgrade.Thresh_GrabSpeed_Level);

		PlayerPrefs.SetInt("Nautil_HP_Level", Upgrade.Nautil_HP_Level);
		PlayerPrefs.SetInt("Nautil_Mana_Level", Upgrade.Nautil_Mana_Level);
		PlayerPrefs.SetInt("Nautil_ManaRegen_Level", Upgrade.Nautil_ManaRegen_Level);
		PlayerPrefs.SetInt("Nautil_GrabSpeed_Level", Upgrade.Nautil_GrabSpeed_Level);

		PlayerPrefs.SetInt("Evade_HP_Level", Upgrade.Evade_HP_Level);
		PlayerPrefs.SetInt("Evade_Speed_Level", Upgrade.Evade_Speed_Level);
		PlayerPrefs.SetInt("Evade_Cooltime_Level", Upgrade.Evade_Cooltime_Level);
		#endregion
	}

	// Class Gold Bonus
	public static void GoldBonus()
	{
		// Rebuilds the gold multiplier from scratch on each call, so it can be called again after
		// ownership changes. Each owned skin adds its GoldBonus value as a percentage. For
		// example, owning skins with GoldBonus 3 and 6 gives 1 + 0.03 + 0.06 = 1.09.
		BonusGold = 1;
		// skin
		for(int i = 0; i < hasBlitzSkin.Length; i++)
		{
			// Only a stored value of exactly 1 counts as owned. Each array is walked over its own
			// length and indexes the matching list, so the list must be at least as long as the
			// array, or the lookup throws.
			if(hasBlitzSkin[i] == 1)
			{
				BonusGold += blitzInfo[i].GoldBonus * 0.01f;
			}
		}

		for(int i = 0; i < hasThreshSkin.Length; i++)
		{
			if(hasThreshSkin[i] == 1)
			{
				BonusGold += threshInfo[i].GoldBonus * 0.01f;
			}
		}

		for(int i = 0; i < hasNautilusSkin.Length; i++)
		{
			if(hasNautilusSkin[i] == 1)
			{
				BonusGold += nautilInfo[i].GoldBonus * 0.01f;
			}
		}
	}

	public static int ADType;

	#region Particle & Others
	public static GameObject CoinParticle;
	public static GameObject Lightning;
	public static GameObject ThreshAttack;
	public static GameObject NautilAttack;
	public static GameObject GoldUI;
	public static GameObject Minus_HP;
    public static GameObject Minus_Mana;
	public static GameObject Enemy_HpBar;
	public static GameObject Evade_Player_HPBar;
	public static GameObject Evade_HpPack;
    public static GameObject Evade_CoolTimePack;
	public static GameObject Evade_Gold;
	public static GameObject Get_HPEffect;
	public static GameObject Get_CooltimeEffect;
	public static GameObject Flash;
	public static GameObject MoveArrow;
	public static GameObject Zed_ShadowEffect;
	#endregion

	#region Audio
	public static AudioClip Lobby;
	public static AudioClip BGM_Sound;
	public static AudioClip BuyItem;
	public static AudioClip Dead;
	public static AudioClip Grabbed;
	public static AudioClip GrabStart;
	public static AudioClip HeroKill;
	public static AudioClip LightningSound;
	public static AudioClip Start;
	public static AudioClip Start_Sound;
	public static AudioClip Ultimate;
	public static AudioClip GetGold;
	public static AudioClip BaseButton;
	public static AudioClip Warning;
	public static AudioClip SmallHit;
	public static AudioClip HeroHit;
	public static AudioClip GetGoldAD;

	public static AudioClip Thresh_GrabStart;
	public static AudioClip Thresh_Grabbed;
	public static AudioClip Thresh_Attack;
	public static AudioClip Thresh_Ult;
	public static AudioClip Thresh_Damage;
	public static AudioClip Thresh_HeroDamage;
	public static AudioClip Thresh_Dead;

	public static AudioClip Nautil_GrabStart;
	public static AudioClip Nautil_Grabbed;
	public static AudioClip Nautil_Attack;
	public static AudioClip Nautil_Ult;
	public static AudioClip Nautil_Damage;
	public static AudioClip Nautil_HeroDamage;
	public static AudioClip Nautil_Dead;

	public static AudioClip RestoreHP;

	public static AudioClip CooldownSound;

	public static AudioClip Leblanc_w_Return;
	public static AudioClip Leblanc_w_Start;

	public static AudioClip Yasuo_w;
	public static AudioClip Zed_w_Start;
	public static AudioClip Zed_w_Move; 
	public static AudioClip Zed_w_Disappear;
	public static AudioClip Zhonya_Sound;
	public static AudioClip Flash_Sound;
	public static AudioClip Blackshield_Sound;
	#endregion

	#region Character
	public static GameObject Annie;
	public static GameObject Ash;
	public static GameObject Caitlyn;
	public static GameObject Ezreal;
	public static GameObject Kassadin;
	public static GameObject Lucian;
	public static GameObject Morgana;
	public static GameObject Soraka;
	public static GameObject Vayne;
	public static GameObject Syndra;
	public static GameObject Darius;
	public static GameObject Yasuo;
	public static GameObject Leblanc;
	public static GameObject Zed;
	#endregion

	#region Evade New
	public static GameObject Zed_Shadow;
	public static GameObject WindWall;
	public static GameObject Leblanc_Sigil;
	public static GameObject Leblanc_ReturnEffect;
	public static GameObject Minion;
	#endregion

	#region Banshee
	public static GameObject Banshee;
	#endregion

	#region
	/// <summary>
	/// Gold multiplier that GoldBonus recomputes. A value of 1 means no bonus.
	/// </summary>
	public static float BonusGold;

	/// <summary>
	/// Filled in order by ChracterInfo. Entry i describes the skin whose ownership flag is
	/// hasBlitzSkin[i].
	/// </summary>
	public static List<Blitzcrank> blitzInfo = new List<Blitzcrank>();
	/// <summary>
	/// Per-skin ownership flags loaded by DataLoad, where 1 means owned. SaveData persists these
	/// arrays, not the PlayerData fields.
	/// </summary>
	public static int[] hasBlitzSkin;

	public static List<Thresh> threshInfo = new List<Thresh>();
	public static int[] hasThreshSkin;

	public static List<Nautilus> nautilInfo = new List<Nautilus>();
	public static int[] hasNautilusSkin;
	#endregion

	#region DodgeCharacterSwitch
	/// <summary>
	/// Entry i pairs with hasDodgeCharacter[i]. Both hold 6 entries.
	/// </summary>
	public static List<DodgeCharacterInfo> Dodge_CharacterInfo = new List<DodgeCharacterInfo>();
	public static int[] hasDodgeCharacter;
	public static int bSelectedDodgeEnemy = 0;
	#endregion

	public static bool bFirstOpen = false;
	public static bool bKorea;
	/// <summary>
	/// Maps the device language to a number: Korean gives 2 and every other language gives 1.
	/// LoadStrings subtracts 1 from this value to pick text column 0 or 1. The value is saved, but
	/// DataLoad does not read it back, so it is recomputed from the system language on every start.
	/// </summary>
	public static void GetLocalLanguage()
	{
		// 현재 언어를 알아냄
		SystemLanguage lang = Application.systemLanguage;

		#region Language
		switch (lang)
		{
		case SystemLanguage.Korean:
			PlayerData.Language = 2;
			break;

		default:
			PlayerData.Language = 1;
			break;
		}
		#endregion
		PlayerPrefs.SetInt("Language", PlayerData.Language);
	}

	/// <summary>
	/// Relies on GetLocalLanguage having already set Language to 1 or 2, so that the index passed
	/// to TextReader.LoadCSV is 0 or 1. Both text tables are reloaded with the same index, which
	/// keeps the general strings and the names in the same language.
	/// </summary>
	public static void LoadStrings()
	{

		// 언어 불러오기
		Strings = new string[2][];
		Strings[0] = TextReader.LoadCSV("Text/Strings", PlayerData.Language - 1);
		Strings[1] = TextReader.LoadCSV("Text/Name", PlayerData.Language - 1);
	}
}
