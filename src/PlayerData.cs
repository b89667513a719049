/// <summary>
/// The player's progress while the game runs. Global.DataLoad fills it from PlayerPrefs and
/// Global.SaveData writes it back; the flags are 0 or 1.
/// </summary>
public static class PlayerData {

	public static int Gold;
	public static int RP;
	public static int Language;

	// Score
	public static int ArcadeBestScore;
	public static int GrabBestScore;
	public static int Evade_BestTime_Blitz;
	public static int Evade_BestTime_Thresh;
	public static int Evade_BestTime_Nautil;

	// RankScore
	public static int RankArcade_Score;
	public static int RankGrab_Score;
	public static int RankEvade_Blitz_Score;
	public static int RankEvade_Thresh_Score;
	public static int RankEvade_Nautil_Score;

	public static int SelectedCharacter;
	public static int bSelectedSkin;
	public static int bSelectedDodgeHero;
	public static int DodgeController;

	// 포션, 아이템
	public static int HP_Potion;
	public static int Mana_Potion;
	public static int bVansh;
	public static int bZhonya;
	public static int bSpirit;
	public static int BansheeLevel;
	public static int ZhonyaLevel;
	public static int SpiritLevel;

	// 스킨
	public static int bSkin_1, bSkin_2, bSkin_3, bSkin_4, bSkin_5, bSkin_6, bSkin_7, bSkin_8, bSkin_9;
	public static int tSkin_1, tSkin_2, tSkin_3, tSkin_4, tSkin_5, tSkin_6;
	public static int nSkin_1, nSkin_2, nSkin_3, nSkin_4, nSkin_5, nSkin_6;
	public static int DodgeChar_1, DodgeChar_2, DodgeChar_3, DodgeChar_4, DodgeChar_5, DodgeChar_6;

	public static int bOpenGrabMode;
	public static int bOpenEvadeMode;

	// Tutorial
	public static int bViewArcadeTuto;
	public static int bViewGrabTuto;
	public static int bViewDodgeTuto;

	// Promotion
	public static int bDownPromotion;
	public static int bDownPromotion_2;
	public static int bDownPromotion_3;
	public static int bDownPromotion_4;

	// Daily gold: Date is the last day it was offered, packed as yyyymmdd.
	public static int Date;
	public static bool DailyGold;

	/// <summary>
	/// Ticks of the last rewarded ad, and the cool-down after it: 10 minutes, so RewardCooltime's
	/// MM:SS shows it whole.
	/// </summary>
	public static long rewardTime;
	public static long nRewardCooldown = 10 * System.TimeSpan.TicksPerMinute;
}
