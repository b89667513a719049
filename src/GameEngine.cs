/*
 * Runs one game scene from the menu to the result screen. Start resets the static round state and
 * then either waits for a start button (GameStart) or, after a restart request, rebuilds the
 * previous mode at once (RestartGame). Both paths call GameResetSetting for HP, mana and costs,
 * then start the spawn, regen and gold coroutines by name, so GameOver can stop them by name when
 * HP reaches zero. Round values live in public static fields, which keep their values across the
 * scene reload, and loadedObjects works as a stack of open panels that drives the Escape key and
 * the ad buttons. Leaving a result screen banks gold and reloads the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.SceneManagement;
using Heyzap;

/// <summary>
/// Selects which branch of the setup, spawning, scoring and result code runs. The two PRACTICE
/// values spawn like their base modes but zero both costs and hide score and gold. GRABvsEVADE puts
/// the player on a dodging hero while a grabber skin runs its GrabTimer.
/// </summary>
public enum GameType{
	ARCADE,
	GRAB,
	GRABvsEVADE,
	GRAB_PRACTICE,
	ARCADE_PRACTICE
}

/// <summary>
/// Set by CreatePlayer from PlayerData.SelectedCharacter, where 0, 1 and 2 map to these values in
/// declaration order. It chooses the upgrade levels, the ultimate sprite, the sounds and the
/// effects.
/// </summary>
public enum CharacterType{
	Blitz,
	Thresh,
	Nautilus
}

public class GameEngine : MonoBehaviour {

	/// <summary>
	/// Stack of open panels, with the newest last. BackButton acts on the last entry and
	/// RewardCooltime reads its name. It is static and outlives a scene reload, so Start clears it
	/// before the new scene pushes anything.
	/// </summary>
	public static List<GameObject> loadedObjects = new List<GameObject>();
	/// <summary>
	/// getHPPack lengthens the delay between evade HP packs in GenerateHPPack. The three limits are
	/// counted up once per spawned pack. Start sets all four back to 0.
	/// </summary>
	public static int getHPPack = 0;
	public static int HpPackLimit = 0;
	public static int GoldPackLimit = 0;
	public static int CoolTimePackLimit = 0;

	private UIManager uiMgr;
	private Player player;
	private ObjectPool pool;

	/// <summary>
	/// Taken from this object's AudioSource in Start and used for all one-shot sounds here.
	/// </summary>
	public static AudioSource SFX;

	public GameObject[] TextBoxes;
	public GameObject[] ItemStrings;
	public Transform[] ADGoldStrings;

	/// <summary>
	/// Chosen by GameStart. Because it is static it survives the reload done by Restart, so
	/// RestartGame can rebuild the same mode.
	/// </summary>
	public static GameType gameType;
	public static CharacterType character;

	public static Controller controller;

	public GameObject fade;
	public UIButton[] buttons;


	/// <summary>
	/// Skin objects of the three characters, indexed by PlayerData.bSelectedSkin. CreatePlayer and
	/// StartVSMode leave exactly one skin active across all three arrays.
	/// </summary>
	public GameObject[] Character;
	public GameObject[] Thresh;
	public GameObject[] Nautilus;

	public GameObject TouchArea;
	public GameObject DeadArea;
	public BoxCollider2D DeadLine;
	public GameObject KillZone;
	public GameObject Thresh_Ult;
	public GameObject Nautil_Ult;

	public GameObject EvadeMode;
	public GameObject EvadeMode_Collider;

	public GameObject Exit_UI;
	public GameObject Main_UI;
	public GameObject InGame_UI;
	public GameObject Result_UI;
	public GameObject TierUp_UI;
	public GameObject Pause_UI;
	public UISprite TierImage;
	public UILabel TierText;

	public GameObject NewModeOpen;
	public GameObject ArcadeMode;
	public GameObject GrabMode;
	public UIButton StartArcade;
	public UIButton StartGrab;
	public GameObject SeparateLine;

	public UIButton Result_HomeButton;
	public GameObject Result_BonusGold;
	public UILabel Result_Label_BonusGold;
	public GameObject Result_DailyBonus;
	public UILabel Result_Label_DailyBonus;
	public UILabel Result_Label_NextTier;
	public GameObject Gold_UI;
	public TweenAlpha Result_Buttons;
	public UILabel Result_Score;
	public GameObject Result_Button_Ranking;

	public GameObject GrabMode_UnLock;
	public GameObject EvadeMode_UnLock;

	public GameObject Evade_Help_TutoButton;
	public GameObject DodgePanel;

	public GameObject NextTierIndicator;
	public UISprite Current_Score_Guage;
	public UISprite Current_Tier;
	public UISprite Next_Tier;

	public GameObject Promos;
	public UILabel PromosDownLoad;
	public Transform PauseButtons;
	public UILabel PromosDownLoad_2;
	public UILabel Pause_Label_Promos;
	public UILabel Pause_Label_Promos_Title;
	public UILabel Pause_Label_Promos_Descript;
	public UILabel Pause_Label_Promos_Title_2;
	public UILabel Pause_Label_Promos_Descript_2;
	public UILabel Label_Promos;
	public UILabel Label_Promos_Title;
	public UILabel Label_Promos_Descript;
	public UILabel Label_Promos_Title_2;
	public UILabel Label_Promos_Descript_2;
	public GameObject ExitPromos;
	public UILabel ExitPromosDownLoad;
	public UILabel ExitPromosDownLoad_2;
	public Transform ExitButtons;
	public Transform ExitTitle;

	public GameObject DamagedEffect;

	public UILabel txt_ShopGold;
	public UILabel txt_UpgradeGold;
	public UILabel txt_DodgeGold;
	public UILabel txt_ResultGold;

	public GameObject GetPanel;
	public GameObject GetItem;
	public GameObject GetOnlyGold;
	public UILabel GetLabel;
	public UILabel GetLabel_Item;
	public UILabel GetLabel_Gold;
	public UISprite GetItem_Sprite;

	public GameObject TutorialPanel;
	public GameObject Tutorial_Arcade;
	public GameObject Tutorial_Grab;
	public GameObject Tutorial_Dodge;
	public GameObject Tutorial_Arcade_Kr;
	public GameObject Tutorial_Grab_Kr;
	public GameObject Tutorial_Dodge_Kr;

	public GameObject ReviveAD;
	public GameObject ShopAD;
	public GameObject UpgradeAD;
	public GameObject DodgeAD;
	public GameObject MainAD;
	public GameObject ShopADCoolTime;
	public GameObject UpgradeADCoolTime;
	public GameObject DodgeADCoolTime;

	/// <summary>
	/// Charge toward the ultimate. UltStatus adds to nUltCurrent and caps it at nUltMax, which
	/// GameResetSetting sets to 20. UseUlt subtracts nUltMax again.
	/// </summary>
	private int nUltMax;
	private int nUltCurrent;
	public GameObject UltimateUI;
	public GameObject FeverUI;
	public UIProgressBar UltGuage;
	public GameObject btn_Ult;
	public UISprite HP_Bar_Back;
	public UISprite Mana_Bar_Back;
	public UISprite HP_Bar_Current;
	public UISprite Mana_Bar_Current;
	public GameObject txt_NotEnoughMana;
	public UILabel txt_HPStatus;
	public UILabel txt_ManaStatus;
	public UILabel txt_Gold;
	public UILabel txt_Score;

	public UILabel txt_ResultScore;
	public UILabel txt_BestScore;

	public GameObject Potions;

	/// <summary>
	/// Delays used by HeroSpawn and MinionSpawn before their next check. Each is re-rolled after a
	/// successful spawn.
	/// </summary>
	private float fHeroSpawnTimer;
	private float fMinionSpawnTimer;

	/// <summary>
	/// Initial waits for the first evade HP, gold and cooldown packs. Each Generate coroutine
	/// overwrites its value with the delay for the next pack.
	/// </summary>
	float hpPackTimer = 3.0f;
	float goldTimer = 5f;
	float coolTimePackTimer = 15f;

	/// <summary>
	/// Chooses between the ranked and the unranked score records in GameOver, the tier checks and
	/// CalculateScore.
	/// </summary>
	public static bool bRankGame = false;
	/// <summary>
	/// Makes the Escape handler act once per press instead of once per frame while the key is held.
	/// </summary>
	public static bool bBackPressed = false;
	/// <summary>
	/// Set by StartRestart before the scene reload. Start sees it, skips the menu and clears it
	/// again.
	/// </summary>
	public static bool bRestart = false;
	public static bool bRevive = true;

	/// <summary>
	/// Written by GameResetSetting only for ARCADE and GRAB. Practice setup sets both to 0 before
	/// that call.
	/// </summary>
	public static int GrabCost;
	public static int AttackCost;

	/// <summary>
	/// Round HP and mana. HPStatus and ManaStatus divide by the max values, and every branch of
	/// GameResetSetting keeps them positive.
	/// </summary>
	public static int HP;
	public static int HP_Max;
	public static int Mana;
	public static int Mana_Max;
	public static int Mana_Regen;
	/// <summary>
	/// Seconds between ManaRegen passes. In arcade and grab modes it shrinks with mana regen
	/// upgrade levels.
	/// </summary>
	public static float Mana_RegenTimer;
	
	/// <summary>
	/// Live minion count, compared against nMaxMinion before each spawn. It only rises here.
	/// </summary>
	public static int nCurrentMinion;
	private int nMaxMinion;
	
	/// <summary>
	/// Live hero count, compared against nMaxHero in HeroSpawn.
	/// </summary>
	public static int nCurrentHero;
	private int nMaxHero;
	
	/// <summary>
	/// Round gold and score. Gold is added to PlayerData.Gold only in Restart. Score is compared
	/// with the saved records in GameOver.
	/// </summary>
	public static int Gold;
	public static int Score;

	/// <summary>
	/// Seconds played this round. It advances only while the round is started, not over and not
	/// paused.
	/// </summary>
	public static float GameTimer;
    
	public static bool bGameStart;
	public static bool bGameOver;

	/// <summary>
	/// Whole minutes of play, computed in Update. GetGold adds it to each gold tick.
	/// </summary>
	public static int phase;

	/// <summary>
	/// Set by Pause and cleared by any PopupClose. It stops GameTimer and is checked by the evade
	/// pack generators.
	/// </summary>
	public static bool bPause;

	public static float fDuringTime;
	
	/// <summary>
	/// Combo is the current hit streak. ComboSystem shows it, and Damaged resets it to 0.
	/// </summary>
	public static int Combo;
	public static bool Fever;
	public static float FeverTimer;

	/// <summary>
	/// Static so the static ComboSystem can reach them. Start fills them by GameObject name.
	/// </summary>
	public static UILabel ComboText;
	public static UILabel ComboBonus;
	public UISprite Fever_Bar_Current;
	public UISprite Fever_Bar_Back;

	public GameObject NotiPopup;
	public UILabel Noti_GameTitle;
	
	/// <summary>
	/// Combo bonus level. It rises at every 30 combo and is shown as grade + 1.
	/// </summary>
	public static int grade;

	//---Evade---
	private int hero;
	private bool bSpawnHero;
	public int skinNum;

	public GameObject EvadeHero;
	


	//Result UI///
	private float ArcadePreviousScore;
	/// <summary>
	/// Records of both modes, copied in GameOver before this round's score can overwrite them. The
	/// tier checks compare these old values with the new records.
	/// </summary>
	private float GrabPreviousScore;
	/// <summary>
	/// Score at which the next tier starts, set by NextTierCheck. The gauge fill is the animated
	/// value divided by it.
	/// </summary>
	private int NextTierScore;
	/// <summary>
	/// Start value of the result gauge animation. It holds 0 in every shown path, and Revive sets
	/// it back to 0.
	/// </summary>
	private int currentScore;
	/// <summary>
	/// guageScore is the animated gauge value. time is the Lerp factor for it, growing from 0.
	/// </summary>
	private float guageScore;
	private float time;
	/// <summary>
	/// Set by CheckUpgradeTier when a record crossed a tier threshold. CalculateScore consumes it
	/// once to schedule the tier-up popup.
	/// </summary>
	private bool bUpgradeTier;
	/// <summary>
	/// Reused for score and gauge labels. Each use clears it first with Remove(0, Length).
	/// </summary>
	private StringBuilder sb = new StringBuilder();
	/// <summary>
	/// Turned on by NextTierCheck after its one-second pause. It lets CalculateScore animate the
	/// gauge each frame.
	/// </summary>
	private bool bScoring;

	// Use this for initialization
	void Start () {

		// Both promo panels are switched on, and the button rows and exit title are moved to fixed
		// local positions on every scene load.
		ExitPromos.SetActive(true);
		Promos.SetActive(true);
		PauseButtons.localPosition = new Vector3(0, -250F, 0);
		ExitButtons.localPosition = new Vector3(0, -280F, 0);
		ExitTitle.localPosition = new Vector3(0, 450F, 0);

		// While the second promotion is unclaimed and its notice has not yet been shown this
		// session, every menu button is disabled. ButtonActive re-enables them 0.6 seconds later,
		// so taps in that window do nothing.
		if(PlayerData.bDownPromotion_3 == 0 && !Notification.bShown){
			for(int i=0;i<buttons.Length;i++){
				buttons[i].enabled = false;
			}

			StartCoroutine(ButtonActive());
		}
		// Both branches fill the same title and description labels. Only the download button text
		// differs, and it switches once the PlayerData flag is 1, the value PromosDownload saves
		// after a claim.
		if(PlayerData.bDownPromotion_4 == 0){

			Label_Promos.text = Global.Strings[0][3];
			Label_Promos_Title.text = Global.Strings[0][4];
			Label_Promos_Descript.text = Global.Strings[0][5];
			
			Pause_Label_Promos.text = Global.Strings[0][3];
			Pause_Label_Promos_Title.text = Global.Strings[0][4];
			Pause_Label_Promos_Descript.text = Global.Strings[0][5];

			PromosDownLoad.text = Global.Strings[0][6];
			ExitPromosDownLoad.text = Global.Strings[0][6];
		}else{

			Label_Promos.text = Global.Strings[0][3];
			Label_Promos_Title.text = Global.Strings[0][4];
			Label_Promos_Descript.text = Global.Strings[0][5];
			
			Pause_Label_Promos.text = Global.Strings[0][3];
			Pause_Label_Promos_Title.text = Global.Strings[0][4];
			Pause_Label_Promos_Descript.text = Global.Strings[0][5];
			
			PromosDownLoad.text = Global.Strings[0][7];
			ExitPromosDownLoad.text = Global.Strings[0][7];
		}
		if(PlayerData.bDownPromotion_3 == 0){
			Label_Promos_Title_2.text = Global.Strings[0][105];
			Label_Promos_Descript_2.text = Global.Strings[0][106];
			Pause_Label_Promos_Title_2.text = Global.Strings[0][105];
			Pause_Label_Promos_Descript_2.text = Global.Strings[0][106];
			PromosDownLoad_2.text = Global.Strings[0][107];
			ExitPromosDownLoad_2.text = Global.Strings[0][107];
		}else{
			Label_Promos_Title_2.text = Global.Strings[0][105];
			Label_Promos_Descript_2.text = Global.Strings[0][106];
			Pause_Label_Promos_Title_2.text = Global.Strings[0][105];
			Pause_Label_Promos_Descript_2.text = Global.Strings[0][106];
			PromosDownLoad_2.text = Global.Strings[0][7];
			ExitPromosDownLoad_2.text = Global.Strings[0][7];
		}

		// loadedObjects is static and keeps entries from the previous scene. It is emptied here
		// before any panel of this scene is pushed.
		loadedObjects.Clear();

		// The notice popup is pushed onto the panel stack so Escape closes it first.
		// Notification.bShown is set, so a later reload in the same session hides the popup
		// instead.
		if(PlayerData.bDownPromotion_3 == 0){
			if(!Notification.bShown){
				Noti_GameTitle.text = Global.Strings[0][105];
				loadedObjects.Add(NotiPopup);
				Notification.bShown = true;
			}else{
				NotiPopup.SetActive(false);
			}
		}else{
			NotiPopup.SetActive(false);
		}

		// The AudioSource must sit on the same GameObject as this component.
		SFX = GetComponent<AudioSource>();

		// Found by GameObject name. GameObject.Find returns only active objects, so both must be
		// active in the scene when Start runs.
		uiMgr = GameObject.Find("UIManager").GetComponent<UIManager>();
		pool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();

		// The combo labels start hidden until ComboSystem shows a combo above zero.
		ComboText = GameObject.Find("ComboText").GetComponent<UILabel>();
		ComboText.gameObject.SetActive(false);
		ComboBonus = GameObject.Find("ComboBonus").GetComponent<UILabel>();
		ComboBonus.gameObject.SetActive(false);

		// Every static round value is reset here, because statics keep the previous round's values
		// through the reload done by Restart.
		Gold = 0;
		Score = 0;
		Combo = 0;
		Fever = false;
		FeverTimer = 5;
		grade = 0;

		GameTimer = 0f;
        bGameStart = false;
        bGameOver = false;
        bPause = false;

        nCurrentMinion = 0;
        nCurrentHero = 0;
        fMinionSpawnTimer = 0f;

        // Spawn caps start at one. MinionSpawnMax and HeroSpawnMax raise them over time in arcade
        // modes.
        nMaxMinion = 1;
        nMaxHero = 1;

		// Mana_Regen is the amount one ManaRegen pass adds. The wait between passes comes from
		// Mana_RegenTimer.
		Mana_Regen = 3;

		// Evade pack counters are reset so each round starts with the base HP pack delay of 3
		// seconds.
		getHPPack = 0;
		HpPackLimit = 0;
		GoldPackLimit = 0;
		CoolTimePackLimit = 0;

		// CreatePlayer must run before RestartGame. RestartGame reads the now-active skin to get
		// the Player component, and GameResetSetting needs character.
		CreatePlayer();

		// A restart from the result screen skips the main menu. The static flag set by
		// StartRestart survives the reload and is cleared after use, so the next normal load shows
		// the menu.
		if(bRestart){
			Main_UI.SetActive(false);
			RestartGame();
			bRestart = false;
		}

		// Achievements are sent on each load when either the ranked or the unranked evade record
		// against a grabber has reached 30 seconds. A record earned earlier therefore still
		// unlocks it on any later load.
		if(PlayerData.RankEvade_Blitz_Score >= 30 || PlayerData.Evade_BestTime_Blitz >= 30){
			Global.google.SendAchievementScore("ACHIEVEMENT_ID_EVADE_BLITZ", 100);
		}
		if(PlayerData.RankEvade_Thresh_Score >= 30 || PlayerData.Evade_BestTime_Thresh >= 30){
			Global.google.SendAchievementScore("ACHIEVEMENT_ID_EVADE_THRESH", 100);
		}
		if(PlayerData.RankEvade_Nautil_Score >= 30 || PlayerData.Evade_BestTime_Nautil >= 30){
			Global.google.SendAchievementScore("ACHIEVEMENT_ID_EVADE_NAUTILUS", 100);
		}

		// Global.bFirstOpen marks the first load of the session. On later loads the intro text
		// boxes are hidden.
		if(!Global.bFirstOpen){
			Global.bFirstOpen = true;
		}else{
			for(int i=0;i<TextBoxes.Length;i++){
				TextBoxes[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time. If timeScale is 0 during the wait, the buttons stay
	/// disabled until time runs again.
	/// </summary>
	IEnumerator ButtonActive(){
		yield return new WaitForSeconds(0.6f);
		for(int i=0;i<buttons.Length;i++){
			buttons[i].enabled = true;
		}
	}
	// Update is called once per frame
	void Update () {
		// GameTimer runs only during an active, unpaused round, so menus, pauses and results add
		// nothing. phase counts whole minutes: at GameTimer 125, 125 × 0.016666667 ≈ 2.08, which
		// truncates to 2.
		if(!bGameOver && bGameStart && !bPause){
			GameTimer += Time.deltaTime;
			phase = (int)(GameTimer * 0.016666667f);	//* (1/60);

			// In evade mode the score label shows whole seconds survived, the same value GameOver
			// records as the result.
			if(gameType == GameType.GRABvsEVADE){
				txt_Score.text = ((int)GameTimer).ToString();
			}
		}

		// These three run every frame in the menu and in play alike. Each checks its own
		// conditions before acting.
		BackButton();
		RewardCooltime();
		CalculateScore();
	}

	/// <summary>
	/// The two promo buttons are told apart by GameObject name, so a renamed button no longer
	/// matches either branch. The gold grant and the saved flag happen only on the first press;
	/// later presses only open the store page.
	/// </summary>
	public void PromosDownload(GameObject pressed){
		if(pressed.name == "button_Sprite_Stellar"){
			if(PlayerData.bDownPromotion_4 == 0){
				StartCoroutine(GiveGoldPromos());
				PlayerData.bDownPromotion_4 = 1;
				// Saved to PlayerPrefs so the claimed state persists between sessions. The button
				// labels switch to the claimed text at once.
				PlayerPrefs.SetInt("bDownPromotion_4", PlayerData.bDownPromotion_4);
				
				PromosDownLoad.text = Global.Strings[0][7];
				ExitPromosDownLoad.text = Global.Strings[0][7];
			}

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.BrisavioGames.ColorDash");
		}
		else if(pressed.name == "button_Sprite_Syndra"){
			if(PlayerData.bDownPromotion_3 == 0){
				StartCoroutine(GiveGoldPromos_2());
				PlayerData.bDownPromotion_3 = 1;
				PlayerPrefs.SetInt("bDownPromotion_3", PlayerData.bDownPromotion_3);
				
				PromosDownLoad_2.text = Global.Strings[0][7];
				ExitPromosDownLoad_2.text = Global.Strings[0][7];
			}

			Application.OpenURL("market://details?id=com.Zalvovex.EzrealMirror");
		}
	}
	/// <summary>
	/// Gold is added and saved before the one-second wait, so the grant stands even if the popup
	/// never appears. The panel's fade tween is reset and re-enabled so it plays from the start
	/// each time.
	/// </summary>
	IEnumerator GiveGoldPromos(){
		PlayerData.Gold += 3000;
		PlayerPrefs.SetInt("Gold", PlayerData.Gold);

		yield return new WaitForSeconds(1f);

		SFX.PlayOneShot(Global.GetGoldAD);
		GetPanel.SetActive(true);
		GetItem.SetActive(false);
		GetOnlyGold.SetActive(true);

		GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		GetPanel.GetComponent<TweenAlpha>().enabled = true;

		GetLabel.text = Global.Strings[0][8];
	}
	/// <summary>
	/// Same steps as GiveGoldPromos, with a 5000 grant instead of 3000 and a different label
	/// string.
	/// </summary>
	IEnumerator GiveGoldPromos_2(){
		PlayerData.Gold += 5000;
		PlayerPrefs.SetInt("Gold", PlayerData.Gold);

		yield return new WaitForSeconds(1f);
		
		SFX.PlayOneShot(Global.GetGoldAD);
		GetPanel.SetActive(true);
		GetItem.SetActive(false);
		GetOnlyGold.SetActive(true);
		
		GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		GetPanel.GetComponent<TweenAlpha>().enabled = true;
		
		GetLabel.text = Global.Strings[0][104];
	}
	/// <summary>
	/// Called after Combo changes. A positive combo restarts the label's move and fade tweens so
	/// each hit replays the pop-up. ComboCheck then may raise grade before the bonus label is
	/// drawn, and the bonus shows grade + 1: at Combo 30 grade goes from 0 to 1 and the label shows
	/// 2; at Combo 60 it shows 3.
	/// </summary>
	public static void ComboSystem(){

		if(Combo > 0){
			ComboText.gameObject.SetActive(true);
			ComboText.GetComponent<TweenPosition>().ResetToBeginning();
			ComboText.GetComponent<TweenPosition>().enabled = true;
			
			ComboText.GetComponent<TweenAlpha>().ResetToBeginning();
			ComboText.GetComponent<TweenAlpha>().enabled = true;
			ComboText.text = Global.Strings[0][9] + Combo;

			ComboCheck();
			
			if(grade > 0){
				ComboBonus.gameObject.SetActive(true);
				ComboBonus.GetComponent<TweenPosition>().ResetToBeginning();
				ComboBonus.GetComponent<TweenPosition>().enabled = true;
				
				ComboBonus.GetComponent<TweenAlpha>().ResetToBeginning();
				ComboBonus.GetComponent<TweenAlpha>().enabled = true;
				ComboBonus.text = Global.Strings[0][10] + (grade + 1);
			}
		}else if(Combo <= 0){
			// A combo of zero or less, as Damaged sets, hides both labels.
			ComboText.gameObject.SetActive(false);
			ComboBonus.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Raises grade once each time it sees Combo at a multiple of 30. Combo 0 would also pass the
	/// modulo test, but ComboSystem calls this only when Combo is above 0.
	/// </summary>
	public static void ComboCheck(){

		if(Combo % 30 == 0){
			grade++;
		}
	}

	/// <summary>
	/// Freezes game time first. A tutorial opened at round start therefore also holds the
	/// 0.2-second StartGame delay and every spawn coroutine until PopupClose restores timeScale.
	/// Each panel is pushed onto loadedObjects so Escape closes it.
	/// </summary>
	public void Tutorial(GameObject pressed){

		Time.timeScale = 0f;
		
		if(pressed.gameObject.name == "Button_Help_Arcade"){
			TutorialPanel.SetActive(true);
			loadedObjects.Add(TutorialPanel);

			// Language 2 selects the _Kr panel; every other value shows the default panel. All six
			// panels are set each time, so only the chosen one is visible whichever was open
			// before.
			if(PlayerData.Language == 2){
				Tutorial_Arcade.SetActive(false);
				Tutorial_Grab.SetActive(false);
				Tutorial_Arcade_Kr.SetActive(true);
				Tutorial_Grab_Kr.SetActive(false);
				Tutorial_Dodge.SetActive(false);
				Tutorial_Dodge_Kr.SetActive(false);
			}else{
				Tutorial_Arcade.SetActive(true);
				Tutorial_Grab.SetActive(false);
				Tutorial_Arcade_Kr.SetActive(false);
				Tutorial_Grab_Kr.SetActive(false);
				Tutorial_Dodge.SetActive(false);
				Tutorial_Dodge_Kr.SetActive(false);
			}

			// Marked as viewed and saved, so GameStart no longer opens this tutorial
			// automatically.
			PlayerData.bViewArcadeTuto = 1;
			PlayerPrefs.SetInt("ViewArcade", PlayerData.bViewArcadeTuto);
		}
		else if(pressed.gameObject.name == "Button_Help_Grab"){
			TutorialPanel.SetActive(true);
			loadedObjects.Add(TutorialPanel);
			
			if(PlayerData.Language == 2){
				Tutorial_Arcade.SetActive(false);
				Tutorial_Grab.SetActive(false);
				Tutorial_Arcade_Kr.SetActive(false);
				Tutorial_Grab_Kr.SetActive(true);
				Tutorial_Dodge.SetActive(false);
				Tutorial_Dodge_Kr.SetActive(false);
			}else{
				Tutorial_Arcade.SetActive(false);
				Tutorial_Grab.SetActive(true);
				Tutorial_Arcade_Kr.SetActive(false);
				Tutorial_Grab_Kr.SetActive(false);
				Tutorial_Dodge.SetActive(false);
				Tutorial_Dodge_Kr.SetActive(false);
			}

			PlayerData.bViewGrabTuto = 1;
			PlayerPrefs.SetInt("ViewGrab", PlayerData.bViewGrabTuto);
		}
		else if(pressed.gameObject.name == "Button_Help_Evade"){
			TutorialPanel.SetActive(true);
			loadedObjects.Add(TutorialPanel);
			
			if(PlayerData.Language == 2){
				Tutorial_Arcade.SetActive(false);
				Tutorial_Grab.SetActive(false);
				Tutorial_Arcade_Kr.SetActive(false);
				Tutorial_Grab_Kr.SetActive(false);
				Tutorial_Dodge.SetActive(false);
				Tutorial_Dodge_Kr.SetActive(true);
			}else{
				Tutorial_Arcade.SetActive(false);
				Tutorial_Grab.SetActive(false);
				Tutorial_Arcade_Kr.SetActive(false);
				Tutorial_Grab_Kr.SetActive(false);
				Tutorial_Dodge.SetActive(true);
				Tutorial_Dodge_Kr.SetActive(false);
			}
			
			// The evade flag is saved under a key spelled like its field name, unlike the other
			// two tutorial keys.
			PlayerData.bViewDodgeTuto = 1;
			PlayerPrefs.SetInt("bViewDodgeTuto", PlayerData.bViewDodgeTuto);
		}
	}
	
	/// <summary>
	/// Sets max HP, max mana, regen delay and costs for the current gameType and character, then
	/// refills HP and mana and redraws their bars. It must run after gameType and character are
	/// set. Practice setup must zero the costs first, because only the ARCADE and GRAB branches
	/// write costs here.
	/// </summary>
	void GameResetSetting(){

		if(gameType == GameType.ARCADE || gameType == GameType.ARCADE_PRACTICE){

			// Arcade waits 3 seconds before the first hero. Grab modes use 0, so their first hero
			// appears almost at once.
			fHeroSpawnTimer = 3f;

			switch(character){
			case CharacterType.Blitz:
				// Each upgrade level adds a fixed step from UpgradeManager. With HP_Increase 1 and
				// HP_Level 2, HP_Max = 3 + 2 = 5. A regen step of 0.2 at level 5 would give 3 − 1
				// = 2 seconds between mana ticks.
				HP_Max = 3 + (UpgradeManager.HP_Increase * Upgrade.HP_Level);
				Mana_Max = 100 + (UpgradeManager.Mana_Increase * Upgrade.Mana_Level);
				Mana_RegenTimer = 3 - (UpgradeManager.ManaRegen_Increase * Upgrade.ManaRegen_Level);
				
				// Costs are written only for ARCADE. ARCADE_PRACTICE keeps the zeros set before
				// this call.
				if(gameType == GameType.ARCADE){
					GrabCost = 40;
					AttackCost = 10;
				}

				// Every button state gets the same sprite, so the ultimate button shows this
				// character's icon whether idle, hovered, pressed or disabled.
				btn_Ult.GetComponent<UISprite>().spriteName = "btn_Ult";
				btn_Ult.GetComponent<UIButton>().normalSprite = "btn_Ult";
				btn_Ult.GetComponent<UIButton>().disabledSprite = "btn_Ult";
				btn_Ult.GetComponent<UIButton>().hoverSprite = "btn_Ult";
				btn_Ult.GetComponent<UIButton>().pressedSprite = "btn_Ult";
				break;
			case CharacterType.Thresh:
				HP_Max = 3 + (UpgradeManager.HP_Increase * Upgrade.Thresh_HP_Level);
				Mana_Max = 100 + (UpgradeManager.Mana_Increase * Upgrade.Thresh_Mana_Level);
				Mana_RegenTimer = 3 - (UpgradeManager.ManaRegen_Increase * Upgrade.Thresh_ManaRegen_Level);
				
				if(gameType == GameType.ARCADE){
					GrabCost = 40;
					AttackCost = 20;
				}

				btn_Ult.GetComponent<UISprite>().spriteName = "btn_Ult_Thresh";
				btn_Ult.GetComponent<UIButton>().normalSprite = "btn_Ult_Thresh";
				btn_Ult.GetComponent<UIButton>().disabledSprite = "btn_Ult_Thresh";
				btn_Ult.GetComponent<UIButton>().hoverSprite = "btn_Ult_Thresh";
				btn_Ult.GetComponent<UIButton>().pressedSprite = "btn_Ult_Thresh";
				break;
			case CharacterType.Nautilus:
				HP_Max = 3 + (UpgradeManager.HP_Increase * Upgrade.Nautil_HP_Level);
				Mana_Max = 100 + (UpgradeManager.Mana_Increase * Upgrade.Nautil_Mana_Level);
				Mana_RegenTimer = 3 - (UpgradeManager.ManaRegen_Increase * Upgrade.Nautil_ManaRegen_Level);
				
				if(gameType == GameType.ARCADE){
					GrabCost = 40;
					AttackCost = 10;
				}

				btn_Ult.GetComponent<UISprite>().spriteName = "btn_Ult_Nautil";
				btn_Ult.GetComponent<UIButton>().normalSprite = "btn_Ult_Nautil";
				btn_Ult.GetComponent<UIButton>().disabledSprite = "btn_Ult_Nautil";
				btn_Ult.GetComponent<UIButton>().hoverSprite = "btn_Ult_Nautil";
				btn_Ult.GetComponent<UIButton>().pressedSprite = "btn_Ult_Nautil";
				break;
			}
			
			// HP and mana start full, so the bars drawn just below read 1.0.
			HP = HP_Max;
			Mana = Mana_Max;
			
			// The ultimate needs 20 charge. The gauge starts empty and UltStatus fills it.
			nUltCurrent = 0;
			nUltMax = 20;
			
			// Adding 0 leaves Score unchanged and only redraws the score label with its prefix.
			Scoring(0);
			
			HPStatus();
			ManaStatus();
			
			UltGuage.value = (float)nUltCurrent / nUltMax;

		}else if(gameType == GameType.GRAB || gameType == GameType.GRAB_PRACTICE){

			// A single HP point means the first hit ends a grab round. The first hero spawns
			// without delay.
			fHeroSpawnTimer = 0f;

			HP_Max = 1;
			
			switch(character){
			case CharacterType.Blitz:
				Mana_Max = 100 + (UpgradeManager.Mana_Increase * Upgrade.Mana_Level);
				Mana_RegenTimer = 3 - (UpgradeManager.ManaRegen_Increase * Upgrade.ManaRegen_Level);
				break;
			case CharacterType.Thresh:
				Mana_Max = 100 + (UpgradeManager.Mana_Increase * Upgrade.Thresh_Mana_Level);
				Mana_RegenTimer = 3 - (UpgradeManager.ManaRegen_Increase * Upgrade.Thresh_ManaRegen_Level);
				break;
			case CharacterType.Nautilus:
				Mana_Max = 100 + (UpgradeManager.Mana_Increase * Upgrade.Nautil_Mana_Level);
				Mana_RegenTimer = 3 - (UpgradeManager.ManaRegen_Increase * Upgrade.Nautil_ManaRegen_Level);
				break;
			}

			// Only GRAB sets the grab cost. GRAB_PRACTICE keeps 0.
			if(gameType == GameType.GRAB){
				GrabCost = 40;
			}
			
			HP = HP_Max;
			Mana = Mana_Max;
			
			Scoring(0);
			
			HPStatus();
			ManaStatus();
		}
		else if(gameType == GameType.GRABvsEVADE){
			
			// Evade uses fixed values that ignore upgrades. Its HP and mana bars are hidden by
			// GameStart or RestartGame.
			fHeroSpawnTimer = 0f;
			
			HP_Max = 1;

			Mana_Max = 100;
			Mana_RegenTimer = 3;

			HP = HP_Max;
			Mana = Mana_Max;
			
			Scoring(0);
			
			HPStatus();
			ManaStatus();
		}
	}

	/// <summary>
	/// Pushes the pause panel and sets timeScale to 0, which freezes deltaTime and every
	/// WaitForSeconds coroutine until PopupClose sets it back.
	/// </summary>
	public void Pause(){
		Pause_UI.SetActive(true);
		loadedObjects.Add(Pause_UI);
		bPause = true;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// GetKey stays true while Escape is held, so bBackPressed lets a press act only once; it
	/// clears on the first frame the key is up. The top of loadedObjects picks the action: with
	/// nothing open it asks to exit, the in-game panel pauses, the result panel goes home, and any
	/// other panel is closed.
	/// </summary>
	void BackButton(){

		if(Input.GetKey(KeyCode.Escape)){
			
			if(!bBackPressed){
				bBackPressed = true;
				
				if(loadedObjects.Count == 0){
					ExitPopup();
				}else{
					GameObject target = loadedObjects[loadedObjects.Count-1];
					
					// Matched by GameObject name, so these cases depend on the scene naming the
					// panels InGameUI and ResultUI.
					switch(target.name){
					case "InGameUI":
						Pause();
						break;
					case "ResultUI":
						StartHome(Result_HomeButton);
						break;
					default:
						PopupClose(target);
						break;
					}
				}
			}
		}else{
			bBackPressed = false;
		}
	}

	/// <summary>
	/// Closing any popup also resumes play: bPause is cleared and timeScale set to 1 even when the
	/// popup was not a pause. Remove drops only the first matching stack entry.
	/// </summary>
	public void PopupClose(GameObject popup){

		bPause = false;
		Time.timeScale = 1f;
		popup.SetActive(false);
		loadedObjects.Remove(popup);
	}

	void ExitPopup(){
		
		// Time runs normally behind the exit popup. Pushing it lets a second Escape close it
		// through PopupClose.
		Time.timeScale = 1f;
		Exit_UI.SetActive(true);
		loadedObjects.Add(Exit_UI);
	}
	
	public void ExitGame(){
		// Data is saved before quitting so the quit does not lose it.
		Global.SaveData();
		Application.Quit();
	}
	
	/// <summary>
	/// Adds to Score and rebuilds the label with the shared StringBuilder. Clearing it with Remove
	/// first keeps text from earlier calls from piling up. The label is a localized prefix followed
	/// by the number.
	/// </summary>
	public void Scoring(int score){
		Score += score;

		sb.Remove(0, sb.Length);
		txt_Score.text = sb.AppendFormat(Global.Strings[0][11]+"{0}", Score).ToString();
	}
	
	/// <summary>
	/// Subtracts dmg, redraws the bar, pops a "-dmg" label, replays the hit flash and breaks the
	/// combo. With HP 1 and dmg 1, HP reaches 0 and GameOver runs after the combo labels are
	/// hidden.
	/// </summary>
	public void Damaged(int dmg){
		
		HP -= dmg;
		
		HPStatus();
		HPPool(dmg);

		// Switching the flash off and on restarts it even while the previous flash is still
		// showing.
		DamagedEffect.SetActive(false);
		DamagedEffect.SetActive(true);
		DamagedEffect.GetComponent<TweenAlpha>().ResetToBeginning();
		DamagedEffect.GetComponent<TweenAlpha>().enabled = true;
		Combo = 0;
		grade = 0;
		ComboSystem();
		
		if(HP <= 0){
			GameOver();
		}
	}
	
	/// <summary>
	/// Mana can dip below zero for a moment. ManaStatus runs before the clamp here and clamps Mana
	/// itself before writing the text: with Mana 30 and cost 40, Mana becomes −10, the label reads
	/// 0 / Mana_Max, and Mana ends at 0.
	/// </summary>
	public void MinusMana(int cost){
		Mana -= cost;
		
		ManaStatus();
		ManaPool(cost);
		
		if(Mana <= 0){
			Mana = 0;
		}
	}

	/// <summary>
	/// Reuses the first inactive damage label in ObjectPool.DamageLabel. Only when none is free
	/// does it make a new one from Global.Minus_HP and add it, so the list grows to the largest
	/// number of labels shown at once.
	/// </summary>
	void HPPool(int dmg){

		if(ObjectPool.DamageLabel.Count > 0){
			
			for(int i=0;i<ObjectPool.DamageLabel.Count;i++){
				if(!ObjectPool.DamageLabel[i].activeInHierarchy){
					ObjectPool.DamageLabel[i].SetActive(true);
					ObjectPool.DamageLabel[i].transform.SetParent(InGame_UI.transform);
					ObjectPool.DamageLabel[i].transform.localScale = new Vector3(1, 1, 1);
					ObjectPool.DamageLabel[i].GetComponent<UILabel>().text = "-" + dmg;
					return;
				}
			}
			
			// Reached only after the loop found every label active, so this check on the last
			// entry holds and exactly one new label is made.
			if(ObjectPool.DamageLabel[ObjectPool.DamageLabel.Count-1].activeInHierarchy){
				GameObject tempDamage = Instantiate(Global.Minus_HP);
				
				ObjectPool.DamageLabel.Add(tempDamage);
				
				// The new label is parented to the pool and then to the in-game UI. SetParent
				// keeps world scale by default, so localScale is set back to 1 after each move.
				tempDamage.transform.SetParent(pool.Parent);
				tempDamage.transform.localScale = new Vector3(1, 1, 1);
				tempDamage.SetActive(true);
				tempDamage.transform.SetParent(InGame_UI.transform);
				tempDamage.transform.localScale = new Vector3(1, 1, 1);
				tempDamage.GetComponent<UILabel>().text = "-" + dmg;
			}
			
		}else{
			
			// An empty pool takes the same create, register, reparent and label steps as a full
			// one.
			GameObject tempDamage = Instantiate(Global.Minus_HP);
			
			ObjectPool.DamageLabel.Add(tempDamage);
			
			tempDamage.transform.SetParent(pool.Parent);
			tempDamage.transform.localScale = new Vector3(1, 1, 1);
			tempDamage.SetActive(true);
			tempDamage.transform.SetParent(InGame_UI.transform);
			tempDamage.transform.localScale = new Vector3(1, 1, 1);
			tempDamage.GetComponent<UILabel>().text = "-" + dmg;
		}
	}
	
	/// <summary>
	/// Same reuse-or-create scheme as HPPool, for mana cost labels made from Global.Minus_Mana and
	/// showing "-cost".
	/// </summary>
	void ManaPool(int cost){
		
		if(ObjectPool.ManaLabel.Count > 0){
			
			for(int i=0;i<ObjectPool.ManaLabel.Count;i++){
				if(!ObjectPool.ManaLabel[i].activeInHierarchy){
					ObjectPool.ManaLabel[i].SetActive(true);
					ObjectPool.ManaLabel[i].transform.SetParent(InGame_UI.transform);
					ObjectPool.ManaLabel[i].transform.localScale = new Vector3(1, 1, 1);
					ObjectPool.ManaLabel[i].GetComponent<UILabel>().text = "-" + cost;
					return;
				}
			}
			
			if(ObjectPool.ManaLabel[ObjectPool.ManaLabel.Count-1].activeInHierarchy){
				GameObject tempMana = Instantiate(Global.Minus_Mana);
				
				ObjectPool.ManaLabel.Add(tempMana);
				
				tempMana.transform.SetParent(pool.Parent);
				tempMana.transform.localScale = new Vector3(1, 1, 1);
				tempMana.SetActive(true);
				tempMana.transform.SetParent(InGame_UI.transform);
				tempMana.transform.localScale = new Vector3(1, 1, 1);
				tempMana.GetComponent<UILabel>().text = "-" + cost;
			}
			
		}else{
			
			GameObject tempMana = Instantiate(Global.Minus_Mana);
			
			ObjectPool.ManaLabel.Add(tempMana);
			
			tempMana.transform.SetParent(pool.Parent);
			tempMana.transform.localScale = new Vector3(1, 1, 1);
			tempMana.SetActive(true);
			tempMana.transform.SetParent(InGame_UI.transform);
			tempMana.transform.localScale = new Vector3(1, 1, 1);
			tempMana.GetComponent<UILabel>().text = "-" + cost;
		}
	}
	
	/// <summary>
	/// Reuse-or-create for minions: the first inactive pooled minion is reactivated, or a new one
	/// from Global.Minion is added. No position is set here.
	/// </summary>
	void MinionSpawnPool(){
		
		if(ObjectPool.Minions.Count > 0){
			
			for(int i=0;i<ObjectPool.Minions.Count;i++){
				if(!ObjectPool.Minions[i].activeInHierarchy){
					ObjectPool.Minions[i].SetActive(true);
					return;
				}
			}
			
			if(ObjectPool.Minions[ObjectPool.Minions.Count-1].activeInHierarchy){
				GameObject minion = Instantiate(Global.Minion);
				
				ObjectPool.Minions.Add(minion);
				
				minion.SetActive(true);
			}
			
		}else{
			
			GameObject minion = Instantiate(Global.Minion);
			
			ObjectPool.Minions.Add(minion);
			
			minion.SetActive(true);
		}
	}
	
	/// <summary>
	/// hero, chosen by HeroSpawn, selects one of fourteen per-hero pools numbered 0 to 13. Each
	/// case reuses an inactive object or instantiates the matching Global prefab. A value outside
	/// 0–13 spawns nothing.
	/// </summary>
	void HeroSpawnPool(){
		
		switch(hero){
		
		case 0:
			if(ObjectPool.Annie.Count > 0){
				
				for(int i=0;i<ObjectPool.Annie.Count;i++){
					if(!ObjectPool.Annie[i].activeInHierarchy){
						ObjectPool.Annie[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Annie[ObjectPool.Annie.Count-1].activeInHierarchy){
					GameObject annie = Instantiate(Global.Annie);
					
					ObjectPool.Annie.Add(annie);
					
					annie.SetActive(true);
				}
				
			}else{
				
				GameObject annie = Instantiate(Global.Annie);
				
				ObjectPool.Annie.Add(annie);
				
				annie.SetActive(true);
			}	
			break;
			
		case 1:
			if(ObjectPool.Ash.Count > 0){
				
				for(int i=0;i<ObjectPool.Ash.Count;i++){
					if(!ObjectPool.Ash[i].activeInHierarchy){
						ObjectPool.Ash[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Ash[ObjectPool.Ash.Count-1].activeInHierarchy){
					GameObject ash = Instantiate(Global.Ash);
					
					ObjectPool.Ash.Add(ash);
					
					ash.SetActive(true);
				}
				
			}else{
				
				GameObject ash = Instantiate(Global.Ash);
				
				ObjectPool.Ash.Add(ash);
				
				ash.SetActive(true);
			}	
			break;
			
		case 2:
			if(ObjectPool.Soraka.Count > 0){
				
				for(int i=0;i<ObjectPool.Soraka.Count;i++){
					if(!ObjectPool.Soraka[i].activeInHierarchy){
						ObjectPool.Soraka[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Soraka[ObjectPool.Soraka.Count-1].activeInHierarchy){
					GameObject soraka = Instantiate(Global.Soraka);
					
					ObjectPool.Soraka.Add(soraka);
					
					soraka.SetActive(true);
				}
				
			}else{
				
				GameObject soraka = Instantiate(Global.Soraka);
				
				ObjectPool.Soraka.Add(soraka);
				
				soraka.SetActive(true);
			}	
			break;
			
		case 3:
			if(ObjectPool.Morgana.Count > 0){
				
				for(int i=0;i<ObjectPool.Morgana.Count;i++){
					if(!ObjectPool.Morgana[i].activeInHierarchy){
						ObjectPool.Morgana[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Morgana[ObjectPool.Morgana.Count-1].activeInHierarchy){
					GameObject morgana = Instantiate(Global.Morgana);
					
					ObjectPool.Morgana.Add(morgana);
					
					morgana.SetActive(true);
				}
				
			}else{
				
				GameObject morgana = Instantiate(Global.Morgana);
				
				ObjectPool.Morgana.Add(morgana);
				
				morgana.SetActive(true);
			}	
			break;
			
		case 4:
			if(ObjectPool.Syndra.Count > 0){
				
				for(int i=0;i<ObjectPool.Syndra.Count;i++){
					if(!ObjectPool.Syndra[i].activeInHierarchy){
						ObjectPool.Syndra[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Syndra[ObjectPool.Syndra.Count-1].activeInHierarchy){
					GameObject syndra = Instantiate(Global.Syndra);
					
					ObjectPool.Syndra.Add(syndra);
					
					syndra.SetActive(true);
				}
				
			}else{
				
				GameObject syndra = Instantiate(Global.Syndra);
				
				ObjectPool.Syndra.Add(syndra);
				
				syndra.SetActive(true);
			}	
			break;
			
		case 5:
			if(ObjectPool.Darius.Count > 0){
				
				for(int i=0;i<ObjectPool.Darius.Count;i++){
					if(!ObjectPool.Darius[i].activeInHierarchy){
						ObjectPool.Darius[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Darius[ObjectPool.Darius.Count-1].activeInHierarchy){
					GameObject darius = Instantiate(Global.Darius);
					
					ObjectPool.Darius.Add(darius);
					
					darius.SetActive(true);
				}
				
			}else{
				
				GameObject darius = Instantiate(Global.Darius);
				
				ObjectPool.Darius.Add(darius);
				
				darius.SetActive(true);
			}	
			break;
			
		case 6:
			if(ObjectPool.Vayne.Count > 0){
				
				for(int i=0;i<ObjectPool.Vayne.Count;i++){
					if(!ObjectPool.Vayne[i].activeInHierarchy){
						ObjectPool.Vayne[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Vayne[ObjectPool.Vayne.Count-1].activeInHierarchy){
					GameObject vayne = Instantiate(Global.Vayne);
					
					ObjectPool.Vayne.Add(vayne);
					
					vayne.SetActive(true);
				}
				
			}else{
				
				GameObject vayne = Instantiate(Global.Vayne);
				
				ObjectPool.Vayne.Add(vayne);
				
				vayne.SetActive(true);
			}	
			break;
			
		case 7:
			if(ObjectPool.Caitlyn.Count > 0){
				
				for(int i=0;i<ObjectPool.Caitlyn.Count;i++){
					if(!ObjectPool.Caitlyn[i].activeInHierarchy){
						ObjectPool.Caitlyn[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Caitlyn[ObjectPool.Caitlyn.Count-1].activeInHierarchy){
					GameObject caitlyn = Instantiate(Global.Caitlyn);
					
					ObjectPool.Caitlyn.Add(caitlyn);
					
					caitlyn.SetActive(true);
				}
				
			}else{
				
				GameObject caitlyn = Instantiate(Global.Caitlyn);
				
				ObjectPool.Caitlyn.Add(caitlyn);
				
				caitlyn.SetActive(true);
			}	
			break;
			
		case 8:
			if(ObjectPool.Lucian.Count > 0){
				
				for(int i=0;i<ObjectPool.Lucian.Count;i++){
					if(!ObjectPool.Lucian[i].activeInHierarchy){
						ObjectPool.Lucian[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Lucian[ObjectPool.Lucian.Count-1].activeInHierarchy){
					GameObject lucian = Instantiate(Global.Lucian);
					
					ObjectPool.Lucian.Add(lucian);
					
					lucian.SetActive(true);
				}
				
			}else{
				
				GameObject lucian = Instantiate(Global.Lucian);
				
				ObjectPool.Lucian.Add(lucian);
				
				lucian.SetActive(true);
			}	
			break;
			
		case 9:
			if(ObjectPool.Ezreal.Count > 0){
				
				for(int i=0;i<ObjectPool.Ezreal.Count;i++){
					if(!ObjectPool.Ezreal[i].activeInHierarchy){
						ObjectPool.Ezreal[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Ezreal[ObjectPool.Ezreal.Count-1].activeInHierarchy){
					GameObject ezreal = Instantiate(Global.Ezreal);
					
					ObjectPool.Ezreal.Add(ezreal);
					
					ezreal.SetActive(true);
				}
				
			}else{
				
				GameObject ezreal = Instantiate(Global.Ezreal);
				
				ObjectPool.Ezreal.Add(ezreal);
				
				ezreal.SetActive(true);
			}	
			break;
			
		case 10:
			if(ObjectPool.Kassadin.Count > 0){
				
				for(int i=0;i<ObjectPool.Kassadin.Count;i++){
					if(!ObjectPool.Kassadin[i].activeInHierarchy){
						ObjectPool.Kassadin[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Kassadin[ObjectPool.Kassadin.Count-1].activeInHierarchy){
					GameObject kassadin = Instantiate(Global.Kassadin);
					
					ObjectPool.Kassadin.Add(kassadin);
					
					kassadin.SetActive(true);
				}
				
			}else{
				
				GameObject kassadin = Instantiate(Global.Kassadin);
				
				ObjectPool.Kassadin.Add(kassadin);
				
				kassadin.SetActive(true);
			}	
			break;
			
		case 11:
			if(ObjectPool.Leblanc.Count > 0){
				
				for(int i=0;i<ObjectPool.Leblanc.Count;i++){
					if(!ObjectPool.Leblanc[i].activeInHierarchy){
						ObjectPool.Leblanc[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Leblanc[ObjectPool.Leblanc.Count-1].activeInHierarchy){
					GameObject leblanc = Instantiate(Global.Leblanc);
					
					ObjectPool.Leblanc.Add(leblanc);
					
					leblanc.SetActive(true);
				}
				
			}else{
				
				GameObject leblanc = Instantiate(Global.Leblanc);
				
				ObjectPool.Leblanc.Add(leblanc);
				
				leblanc.SetActive(true);
			}	
			break;
			
		case 12:
			if(ObjectPool.Yasuo.Count > 0){
				
				for(int i=0;i<ObjectPool.Yasuo.Count;i++){
					if(!ObjectPool.Yasuo[i].activeInHierarchy){
						ObjectPool.Yasuo[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Yasuo[ObjectPool.Yasuo.Count-1].activeInHierarchy){
					GameObject yasuo = Instantiate(Global.Yasuo);
					
					ObjectPool.Yasuo.Add(yasuo);
					
					yasuo.SetActive(true);
				}
				
			}else{
				
				GameObject yasuo = Instantiate(Global.Yasuo);
				
				ObjectPool.Yasuo.Add(yasuo);
				
				yasuo.SetActive(true);
			}	
			break;
			
		case 13:
			if(ObjectPool.Zed.Count > 0){
				
				for(int i=0;i<ObjectPool.Zed.Count;i++){
					if(!ObjectPool.Zed[i].activeInHierarchy){
						ObjectPool.Zed[i].SetActive(true);
						return;
					}
				}
				
				if(ObjectPool.Zed[ObjectPool.Zed.Count-1].activeInHierarchy){
					GameObject zed = Instantiate(Global.Zed);
					
					ObjectPool.Zed.Add(zed);
					
					zed.SetActive(true);
				}
				
			}else{
				
				GameObject zed = Instantiate(Global.Zed);
				
				ObjectPool.Zed.Add(zed);
				
				zed.SetActive(true);
			}	
			break;
		}
	}

	/// <summary>
	/// Evade HP pack spawner. Each pack, reused or new, is placed at a random point before
	/// activation: X between −7 and 7, Y between −2.5 and 16, and Z equal to Y.
	/// </summary>
	void Evade_HPPack_Pool(){

		if(ObjectPool.Evade_HPPack.Count > 0){
			
			for(int i=0;i<ObjectPool.Evade_HPPack.Count;i++){
				if(!ObjectPool.Evade_HPPack[i].activeInHierarchy){

					float Xpos = Random.Range(-7f, 7f);
					float Ypos = Random.Range(-2.5f, 16f);
					ObjectPool.Evade_HPPack[i].transform.position = new Vector3(Xpos, Ypos, Ypos);
					ObjectPool.Evade_HPPack[i].SetActive(true);
					return;
				}
			}
			
			if(ObjectPool.Evade_HPPack[ObjectPool.Evade_HPPack.Count-1].activeInHierarchy){
				GameObject hpPack = Instantiate(Global.Evade_HpPack);

				float Xpos = Random.Range(-7f, 7f);
				float Ypos = Random.Range(-2.5f, 16f);
				hpPack.transform.position = new Vector3(Xpos, Ypos, Ypos);
				ObjectPool.Evade_HPPack.Add(hpPack);
				
				hpPack.SetActive(true);
			}
			
		}else{
			
			GameObject hpPack = Instantiate(Global.Evade_HpPack);

			float Xpos = Random.Range(-7f, 7f);
			float Ypos = Random.Range(-2.5f, 16f);
			hpPack.transform.position = new Vector3(Xpos, Ypos, Ypos);
			ObjectPool.Evade_HPPack.Add(hpPack);
			
			hpPack.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same placement and reuse-or-create steps as Evade_HPPack_Pool, for cooldown packs from
	/// Global.Evade_CoolTimePack.
	/// </summary>
	void Evade_CoolTimePack_Pool(){
		
		if(ObjectPool.Evade_CooltimePack.Count > 0){
			
			for(int i=0;i<ObjectPool.Evade_CooltimePack.Count;i++){
				if(!ObjectPool.Evade_CooltimePack[i].activeInHierarchy){
					
					float Xpos = Random.Range(-7f, 7f);
					float Ypos = Random.Range(-2.5f, 16f);
					ObjectPool.Evade_CooltimePack[i].transform.position = new Vector3(Xpos, Ypos, Ypos);
					ObjectPool.Evade_CooltimePack[i].SetActive(true);
					return;
				}
			}
			
			if(ObjectPool.Evade_CooltimePack[ObjectPool.Evade_CooltimePack.Count-1].activeInHierarchy){
				GameObject coolTimePack = Instantiate(Global.Evade_CoolTimePack);
				
				float Xpos = Random.Range(-7f, 7f);
				float Ypos = Random.Range(-2.5f, 16f);
				coolTimePack.transform.position = new Vector3(Xpos, Ypos, Ypos);
				ObjectPool.Evade_CooltimePack.Add(coolTimePack);
				
				coolTimePack.SetActive(true);
			}
			
		}else{
			
			GameObject coolTimePack = Instantiate(Global.Evade_CoolTimePack);
			
			float Xpos = Random.Range(-7f, 7f);
			float Ypos = Random.Range(-2.5f, 16f);
			coolTimePack.transform.position = new Vector3(Xpos, Ypos, Ypos);
			ObjectPool.Evade_CooltimePack.Add(coolTimePack);
			
			coolTimePack.SetActive(true);
		}
	}

	/// <summary>
	/// Same placement and reuse-or-create steps for evade gold packs from Global.Evade_Gold.
	/// </summary>
	void Evade_Gold_Pool(){
		
		if(ObjectPool.Evade_GoldPack.Count > 0){
			
			for(int i=0;i<ObjectPool.Evade_GoldPack.Count;i++){
				if(!ObjectPool.Evade_GoldPack[i].activeInHierarchy){
					
					float Xpos = Random.Range(-7f, 7f);
					float Ypos = Random.Range(-2.5f, 16f);
					ObjectPool.Evade_GoldPack[i].transform.position = new Vector3(Xpos, Ypos, Ypos);
					ObjectPool.Evade_GoldPack[i].SetActive(true);
					return;
				}
			}
			
			if(ObjectPool.Evade_GoldPack[ObjectPool.Evade_GoldPack.Count-1].activeInHierarchy){
				GameObject goldPack = Instantiate(Global.Evade_Gold);
				
				float Xpos = Random.Range(-7f, 7f);
				float Ypos = Random.Range(-2.5f, 16f);
				goldPack.transform.position = new Vector3(Xpos, Ypos, Ypos);
				ObjectPool.Evade_GoldPack.Add(goldPack);
				
				goldPack.SetActive(true);
			}
			
		}else{
			
			GameObject goldPack = Instantiate(Global.Evade_Gold);
			
			float Xpos = Random.Range(-7f, 7f);
			float Ypos = Random.Range(-2.5f, 16f);
			goldPack.transform.position = new Vector3(Xpos, Ypos, Ypos);
			ObjectPool.Evade_GoldPack.Add(goldPack);
			
			goldPack.SetActive(true);
		}
	}
	
	/// <summary>
	/// Fill is HP over HP_Max: HP 2 of 5 gives 0.4 and the text "2 / 5". The float cast matters,
	/// because integer division would give 0 for any HP below max.
	/// </summary>
	public void HPStatus(){
		
		HP_Bar_Back.GetComponent<UIProgressBar>().value = (float)HP / HP_Max;

		txt_HPStatus.text = HP + " / " + HP_Max;
	}
	
	/// <summary>
	/// The bar is filled before the clamp and the text is written after it.
	/// </summary>
	public void ManaStatus(){
		
		Mana_Bar_Back.GetComponent<UIProgressBar>().value = (float)Mana / Mana_Max;
		
		if(Mana <= 0){
			Mana = 0;
		}
		
		txt_ManaStatus.text = Mana + " / " + Mana_Max;
	}
	
	public void GoldStatus(){
		
		txt_Gold.text = Gold.ToString();
	}

	/// <summary>
	/// Each pass adds Mana_Regen when mana is below max and caps the result: with max 100, Mana 98
	/// plus 3 gives 101, which is set back to 100. At full mana the add is skipped but the delay
	/// still runs.
	/// </summary>
	IEnumerator ManaRegen(){
		if(!bGameOver){
		
			if(Mana < Mana_Max){
				Mana += Mana_Regen;
				
				if(Mana >= Mana_Max){
					Mana = Mana_Max;
				}
				ManaStatus();
			}

			yield return new WaitForSeconds(Mana_RegenTimer);
			// Each pass starts the next pass by name as a nested coroutine, so GameOver's
			// StopCoroutine("ManaRegen") ends the whole chain, as does a pass that begins after
			// bGameOver is set.
			yield return StartCoroutine("ManaRegen");
		}
	}
	
	/// <summary>
	/// Raises the minion cap every 15 seconds while it is 10 or less. Starting from 1 it reaches 11
	/// after 150 seconds and the loop ends. The wait is in scaled time, so pauses stretch it.
	/// </summary>
	IEnumerator MinionSpawnMax(){
		
		while(nMaxMinion <= 10){
			yield return new WaitForSeconds(15f);
			
			nMaxMinion++;
		}
	}
	
	/// <summary>
	/// Raises the hero cap every 40 seconds while it is 5 or less. Starting from 1 it reaches 6
	/// after 200 seconds.
	/// </summary>
	IEnumerator HeroSpawnMax(){
		
		while(nMaxHero <= 5){
			yield return new WaitForSeconds(40f);
			
			nMaxHero++;
		}
	}
	
	/// <summary>
	/// Loops until bGameOver. The first wait uses the 0 set in Start, which lasts one frame. Below
	/// the cap it spawns, counts and picks a next delay between 0.4 and 1.0 seconds. At the cap it
	/// waits the last delay again and checks once more.
	/// </summary>
	IEnumerator MinionSpawn(){
		while(!bGameOver){

			yield return new WaitForSeconds(fMinionSpawnTimer);

			if(nCurrentMinion < nMaxMinion){
				
				MinionSpawnPool();
				
				nCurrentMinion++;
				fMinionSpawnTimer = Random.Range(0.4f, 1.0f);
			}
		}
	}
	
	/// <summary>
	/// Every 3 seconds during play adds 1 + phase: at 130 seconds phase is 2, so each tick gives 3
	/// gold. Ticks before bGameStart or after bGameOver add nothing.
	/// </summary>
	IEnumerator GetGold(){
		yield return new WaitForSeconds(3f);

		if(bGameStart && !bGameOver){
			Gold += 1 + phase;
			GoldStatus();
		}

		// Runs as a chain of nested coroutines started by name, so GameOver's StopCoroutine("GetGold")
		// ends it and a revive starts one chain again.
		yield return StartCoroutine("GetGold");
	}
	
	IEnumerator HeroSpawn(){
		while(!bGameOver){

			yield return new WaitForSeconds(fHeroSpawnTimer);

			if(nCurrentHero < nMaxHero){

				// Integer Random.Range excludes its upper bound. Heroes 0–4 can appear before 15
				// seconds, 0–7 from 15, 0–9 from 30, and all of 0–13 from 45.
				if(GameTimer < 15){
					hero = Random.Range(0, 5);
				}else if(GameTimer >= 15 && GameTimer < 30){
					hero = Random.Range(0, 8);
				}else if(GameTimer >= 30 && GameTimer < 45){
					hero = Random.Range(0, 10);
				}else if(GameTimer >= 45){
					hero = Random.Range(0, 14);
				}

				HeroSpawnPool();

				nCurrentHero++;

				// Arcade waits 2 to 5 seconds before the next hero. Grab modes use 0, so a new
				// hero comes as soon as the count drops below nMaxHero, which stays 1 there
				// because HeroSpawnMax is started only in arcade modes.
				if(gameType == GameType.ARCADE || gameType == GameType.ARCADE_PRACTICE){
					fHeroSpawnTimer = Random.Range(2.0f, 5.0f);
				}else if(gameType == GameType.GRAB || gameType == GameType.GRAB_PRACTICE){
					fHeroSpawnTimer = 0f;
				}
				
				bSpawnHero = false;
			}
		}
	}
	
	public void HideUI(GameObject ui){
		ui.SetActive(false);
	}
	
	/// <summary>
	/// Hides every skin of all three characters, then shows the selected skin of the selected
	/// character. PlayerData.bSelectedSkin must be a valid index into that character's array. A
	/// SelectedCharacter outside 0–2 leaves every skin hidden and character unchanged.
	/// </summary>
	public void CreatePlayer(){
		
		for(int i=0; i<Character.Length; i++){
			Character[i].SetActive(false);
		}
		for(int i=0; i<Thresh.Length; i++){
			Thresh[i].SetActive(false);
		}
		for(int i=0; i<Nautilus.Length; i++){
			Nautilus[i].SetActive(false);
		}
		
		switch(PlayerData.SelectedCharacter){
		case 0:
			character = CharacterType.Blitz;
			Character[PlayerData.bSelectedSkin].SetActive(true);
			break;
		case 1:
			character = CharacterType.Thresh;
			Thresh[PlayerData.bSelectedSkin].SetActive(true);
			break;
		case 2:
			character = CharacterType.Nautilus;
			Nautilus[PlayerData.bSelectedSkin].SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Rebuilds the round for the gameType kept from the previous scene, repeating GameStart's
	/// setup without reading a button name; bRankGame also keeps its previous value. Coroutines are
	/// started by string name because GameOver stops them with StopCoroutine(string), which reaches
	/// only coroutines started by name.
	/// </summary>
	void RestartGame(){

		switch(gameType){
		case GameType.ARCADE:
			TouchArea.SetActive(true);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
			break;
		case GameType.ARCADE_PRACTICE:
			TouchArea.SetActive(true);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
			txt_Score.gameObject.SetActive(false);
			Gold_UI.SetActive(false);
			GrabCost = 0;
			AttackCost = 0;
			break;
		case GameType.GRAB:
			TouchArea.SetActive(false);
			UltimateUI.SetActive(false);
			FeverUI.SetActive(false);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
			break;
		case GameType.GRAB_PRACTICE:
			TouchArea.SetActive(false);
			UltimateUI.SetActive(false);
			FeverUI.SetActive(false);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
			txt_Score.gameObject.SetActive(false);
			Gold_UI.SetActive(false);
			GrabCost = 0;
			AttackCost = 0;
			break;
		case GameType.GRABvsEVADE:
			TouchArea.SetActive(false);
			UltimateUI.SetActive(false);
			FeverUI.SetActive(false);
			EvadeMode.SetActive(true);
			Result_Score.gameObject.SetActive(true);
			HP_Bar_Back.gameObject.SetActive(false);
			HP_Bar_Current.gameObject.SetActive(false);
			txt_HPStatus.gameObject.SetActive(false);
			Mana_Bar_Back.gameObject.SetActive(false);
			Mana_Bar_Current.gameObject.SetActive(false);
			txt_ManaStatus.gameObject.SetActive(false);
			StartVSMode();
			break;
		}
		// Runs after the mode switch, so practice costs are already zero and the evade hero is
		// already in place.
		GameResetSetting();

		// The Player component comes from the skin CreatePlayer activated. Ultimate, Revive and
		// the potion effects use it.
		switch(PlayerData.SelectedCharacter){
		case 0:
			player = Character[PlayerData.bSelectedSkin].GetComponent<Player>();
			break;
		case 1:
			player = Thresh[PlayerData.bSelectedSkin].GetComponent<Player>();
			break;
		case 2:
			player = Nautilus[PlayerData.bSelectedSkin].GetComponent<Player>();
			break;
		}

		player.SettingGrabSpeed();

		// Enabling the menu's alpha tween plays its fade. The in-game panel is pushed so Escape
		// pauses the round.
		Main_UI.GetComponent<TweenAlpha>().enabled = true;

		InGame_UI.SetActive(true);
		loadedObjects.Add(InGame_UI);
		
		if(Global.isBGM){
			Global.BGM.clip = Global.BGM_Sound;
			Global.BGM.Play();
		}
		
		// Minion spawning and cap growth run only in arcade modes. Heroes spawn in arcade and grab
		// modes but not in evade, which uses the pack generators from StartVSMode. Mana regen and
		// StartGame run in every mode.
		if(gameType == GameType.ARCADE || gameType == GameType.ARCADE_PRACTICE){
			StartCoroutine("MinionSpawn");
			StartCoroutine("MinionSpawnMax");
			StartCoroutine("HeroSpawnMax");
		}
		if(gameType == GameType.ARCADE || gameType == GameType.GRAB || gameType == GameType.GRAB_PRACTICE || gameType == GameType.ARCADE_PRACTICE){
			StartCoroutine("HeroSpawn");
		}

		StartCoroutine("ManaRegen");

		StartCoroutine("StartGame");
	}

	/// <summary>
	/// The button name sets bRankGame; any other name leaves it as it was. The dodge page phase is
	/// reset before UIManager rebuilds the panel, and the panel is pushed so Escape closes it.
	/// </summary>
	public void OpenDodgeMode(GameObject pressed){
		if(pressed.gameObject.name == "Button_StartEvadeRank"){
			bRankGame = true;
		}else if(pressed.gameObject.name == "Button_StartEvade"){
			bRankGame = false;
		}

		UIManager.nDodgePagePhase = 0;
		GameObject.Find("UIManager").GetComponent<UIManager>().Dodge_Panel();

		DodgePanel.SetActive(true);
		loadedObjects.Add(DodgePanel);
	}
	
	/// <summary>
	/// Entry point for the menu's start buttons. The pressed button's name picks gameType and the
	/// rank flag, then the same steps as RestartGame follow. The menu buttons are disabled first.
	/// </summary>
	public void GameStart(GameObject pressed){

		for(int i=0;i<buttons.Length;i++){
			buttons[i].enabled = false;
		}

		// This check is a separate if, and its name matches none of the branches below it. Evade
		// setup therefore ends here and continues with the shared steps after the chain.
		if(pressed.gameObject.name == "Button_StartEvade"){
			// On first play the tutorial opens and sets timeScale to 0, so the new round waits
			// frozen behind it until it is closed.
			if(PlayerData.bViewDodgeTuto == 0){
				Tutorial(Evade_Help_TutoButton);
			}
			Potions.SetActive(false);
			gameType = GameType.GRABvsEVADE;
			TouchArea.SetActive(false);
			UltimateUI.SetActive(false);
			FeverUI.SetActive(false);
			EvadeMode.SetActive(true);
			Main_UI.SetActive(false);
			Result_Score.gameObject.SetActive(true);
			HP_Bar_Back.gameObject.SetActive(false);
			HP_Bar_Current.gameObject.SetActive(false);
			txt_HPStatus.gameObject.SetActive(false);
			Mana_Bar_Back.gameObject.SetActive(false);
			Mana_Bar_Current.gameObject.SetActive(false);
			txt_ManaStatus.gameObject.SetActive(false);
			StartVSMode();
		}
		
		if(pressed.gameObject.name == "Button_StartAcrade" || pressed.gameObject.name == "Button_StartRank"){
			if(PlayerData.bViewArcadeTuto == 0){
				// GameObject.Find returns only active objects, so the arcade help button must be
				// active in the menu when this runs.
				Tutorial(GameObject.Find("Button_Help_Arcade"));
			}
			if(pressed.gameObject.name == "Button_StartRank"){
				bRankGame = true;
			}else{
				bRankGame = false;
			}
			Potions.SetActive(true);
			gameType = GameType.ARCADE;
			TouchArea.SetActive(true);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
		}else if(pressed.gameObject.name == "Button_StartGrab" || pressed.gameObject.name == "Button_StartGrabRank"){
			if(PlayerData.bViewGrabTuto == 0){
				Tutorial(GameObject.Find("Button_Help_Grab"));
			}
			if(pressed.gameObject.name == "Button_StartGrabRank"){
				bRankGame = true;
			}else{
				bRankGame = false;
			}
			Potions.SetActive(true);
			gameType = GameType.GRAB;
			TouchArea.SetActive(false);
			UltimateUI.SetActive(false);
			FeverUI.SetActive(false);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
		}else if(pressed.gameObject.name == "Button_StartAcrade_Practice"){
			// Practice hides score and gold and zeroes both costs before GameResetSetting, which
			// leaves costs alone for practice types.
			Potions.SetActive(false);
			gameType = GameType.ARCADE_PRACTICE;
			TouchArea.SetActive(true);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
			txt_Score.gameObject.SetActive(false);
			Gold_UI.SetActive(false);
			GrabCost = 0;
			AttackCost = 0;
		}else if(pressed.gameObject.name == "Button_StartGrab_Practice"){
			Potions.SetActive(false);
			gameType = GameType.GRAB_PRACTICE;
			TouchArea.SetActive(false);
			UltimateUI.SetActive(false);
			FeverUI.SetActive(false);
			EvadeMode.SetActive(false);
			EvadeMode_Collider.SetActive(false);
			txt_Score.gameObject.SetActive(false);
			Gold_UI.SetActive(false);
			GrabCost = 0;
			AttackCost = 0;
		}

		GameResetSetting();
		
		switch(PlayerData.SelectedCharacter){
		case 0:
			player = Character[PlayerData.bSelectedSkin].GetComponent<Player>();
			break;
		case 1:
			player = Thresh[PlayerData.bSelectedSkin].GetComponent<Player>();
			break;
		case 2:
			player = Nautilus[PlayerData.bSelectedSkin].GetComponent<Player>();
			break;
		}

		player.SettingGrabSpeed();

		// The two start buttons are disabled directly as well as through the buttons array.
		StartArcade.enabled = false;
		StartGrab.enabled = false;
		Main_UI.GetComponent<TweenAlpha>().enabled = true;
		
		InGame_UI.SetActive(true);
		loadedObjects.Add(InGame_UI);

		if(Global.isBGM){
			Global.BGM.clip = Global.BGM_Sound;
			Global.BGM.Play();
		}

		if(gameType == GameType.ARCADE || gameType == GameType.ARCADE_PRACTICE){
			StartCoroutine("MinionSpawn");
			StartCoroutine("MinionSpawnMax");
			StartCoroutine("HeroSpawnMax");
		}
		if(gameType == GameType.ARCADE || gameType == GameType.GRAB || gameType == GameType.GRAB_PRACTICE || gameType == GameType.ARCADE_PRACTICE){
			StartCoroutine("HeroSpawn");
		}

		StartCoroutine("ManaRegen");

		StartCoroutine("StartGame");
	}

	/// <summary>
	/// Builds the evade round. The hero chosen on the dodge page (0–5) is instantiated, its Enemy
	/// script is removed and a PlayerController is added, and Player.player points at that
	/// controller. Destroy takes effect at the end of the frame, but AddComponent acts at once, so
	/// GetComponent returns the new controller.
	/// </summary>
	void StartVSMode(){

		switch(PlayerData.bSelectedDodgeHero){
		case 0:
			EvadeHero = Object.Instantiate(Global.Vayne);
			break;
		case 1:
			EvadeHero = Object.Instantiate(Global.Lucian);
			break;
		case 2:
			EvadeHero = Object.Instantiate(Global.Ezreal);
			break;
		case 3:
			EvadeHero = Object.Instantiate(Global.Kassadin);
			break;
		case 4:
			EvadeHero = Object.Instantiate(Global.Zed);
			break;
		case 5:
			EvadeHero = Object.Instantiate(Global.Leblanc);
			break;
		}
		
		Object.Destroy(EvadeHero.GetComponent<Enemy>());
		EvadeHero.AddComponent<PlayerController>();
		Player.player = EvadeHero.GetComponent<PlayerController>();
		
		// Global.bSelectedDodgeEnemy 1, 2 or 3 picks one of the three skin arrays. A random skin
		// of it is shown after all others are hidden. Its GrabTimer is started on this component,
		// so it stops when this component stops, not when the skin does.
		switch(Global.bSelectedDodgeEnemy){
		case 1:
			// Integer Random.Range excludes its upper bound, so skinNum is always a valid index
			// into the array.
			skinNum = Random.Range(0, Character.Length);
			for(int i=0; i<Character.Length; i++){
				Character[i].SetActive(false);
			}
			for(int i=0; i<Thresh.Length; i++){
				Thresh[i].SetActive(false);
			}
			for(int i=0; i<Nautilus.Length; i++){
				Nautilus[i].SetActive(false);
			}
			Character[skinNum].SetActive(true);
			StartCoroutine(Character[skinNum].GetComponent<Player>().GrabTimer());
			break;
		case 2:
			skinNum = Random.Range(0, Thresh.Length);
			for(int i=0; i<Character.Length; i++){
				Character[i].SetActive(false);
			}
			for(int i=0; i<Thresh.Length; i++){
				Thresh[i].SetActive(false);
			}
			for(int i=0; i<Nautilus.Length; i++){
				Nautilus[i].SetActive(false);
			}
			Thresh[skinNum].SetActive(true);
			StartCoroutine(Thresh[skinNum].GetComponent<Player>().GrabTimer());
			break;
		case 3:
			skinNum = Random.Range(0, Nautilus.Length);
			for(int i=0; i<Character.Length; i++){
				Character[i].SetActive(false);
			}
			for(int i=0; i<Thresh.Length; i++){
				Thresh[i].SetActive(false);
			}
			for(int i=0; i<Nautilus.Length; i++){
				Nautilus[i].SetActive(false);
			}
			Nautilus[skinNum].SetActive(true);
			StartCoroutine(Nautilus[skinNum].GetComponent<Player>().GrabTimer());
			break;
		}

		EvadeHero.SetActive(true);
		EvadeMode_Collider.SetActive(true);
		DodgePanel.SetActive(false);
		
		// Started by name so GameOver can stop them with the same strings.
		StartCoroutine("GenerateHPPack");
		StartCoroutine("GenerateGold");
		StartCoroutine("GenerateCoolTime");
	}

	/// <summary>
	/// Checks bGameOver and bPause before waiting, then spawns one pack, counts it and sets the
	/// next delay to 3 seconds plus half a second per getHPPack: getHPPack 2 gives 4 seconds.
	/// </summary>
	public IEnumerator GenerateHPPack(){

		if(!bGameOver && !bPause){
			yield return new WaitForSeconds(hpPackTimer);
			Evade_HPPack_Pool();
			HpPackLimit++;
			hpPackTimer = 3f + (getHPPack * 0.5f);
		}
	}

	/// <summary>
	/// The first gold pack waits the field's initial 5 seconds. The next delay is drawn between 1
	/// and 2 seconds.
	/// </summary>
	public IEnumerator GenerateGold(){

		if(!bGameOver && !bPause){
			yield return new WaitForSeconds(goldTimer);
			Evade_Gold_Pool();
			GoldPackLimit++;
			goldTimer = Random.Range(1f, 2f);
		}
	}

	/// <summary>
	/// The first cooldown pack waits 15 seconds. The next delay is drawn between 15 and 30 seconds.
	/// </summary>
	public IEnumerator GenerateCoolTime(){

		if(!bGameOver && !bPause){
			yield return new WaitForSeconds(coolTimePackTimer);
			Evade_CoolTimePack_Pool();
			CoolTimePackLimit++;
			coolTimePackTimer = Random.Range(15f, 30f);
		}
	}
	
	//Ultimate
	public void UltStatus(int ult){
		
		// Charges the ultimate only in arcade modes and only while not full. With nUltMax 20, a
		// current charge of 18 plus 5 gives 23, which is capped to 20. The gauge then reads 1.0
		// and the button appears.
		if((gameType == GameType.ARCADE || gameType == GameType.ARCADE_PRACTICE) && nUltCurrent < nUltMax){
			
			nUltCurrent += ult;
			
			if(nUltCurrent >= nUltMax){
				nUltCurrent = nUltMax;
				btn_Ult.SetActive(true);
				
				// Blitz also shows its player's Ult object when the charge fills. Ultimate hides
				// it again.
				if(character == CharacterType.Blitz){
					Character[PlayerData.bSelectedSkin].GetComponent<Player>().Ult.SetActive(true);
				}
			}
			UltGuage.value = (float)nUltCurrent / nUltMax;
		}
	}
	
	/// <summary>
	/// Hides the button before the effect runs. Subtracting nUltMax from a full charge brings it
	/// back to 0.
	/// </summary>
	public void UseUlt(){
		
		btn_Ult.SetActive(false);
		
		nUltCurrent -= nUltMax;
		
		UltGuage.value = (float)nUltCurrent / nUltMax;
		
		Ultimate();
	}
	
	/// <summary>
	/// Plays the character's sound and ultimate animation and turns on its effect object. A
	/// coroutine turns each effect off again: KillZone after 0.1 seconds, Thresh_Ult after 3.5
	/// seconds and Nautil_Ult after 0.7 seconds.
	/// </summary>
	void Ultimate(){

		switch(character){
		case CharacterType.Blitz:
			SFX.PlayOneShot(Global.Ultimate);
			Character[PlayerData.bSelectedSkin].GetComponent<Animator>().SetTrigger("isUlt");
			player.Ult.SetActive(false);
			KillZone.SetActive(true);
			StartCoroutine("InActiveKillZone");
			break;
		case CharacterType.Thresh:
			SFX.PlayOneShot(Global.Thresh_Ult);
			Thresh[PlayerData.bSelectedSkin].GetComponent<Animator>().SetTrigger("isUlt");
			Thresh_Ult.SetActive(true);
			StartCoroutine("ThreshUltimate");
			break;
		case CharacterType.Nautilus:
			SFX.PlayOneShot(Global.Nautil_Ult);
			Nautilus[PlayerData.bSelectedSkin].GetComponent<Animator>().SetTrigger("isUlt");
			Nautil_Ult.SetActive(true);
			StartCoroutine("NautilUlt");
			break;
		}
		
		// Any grab in progress is cancelled. The grab weapon goes back to the hand's starting
		// position and is hidden, the hand is shown, and the grab flags are cleared, including the
		// static Player.bGrabbed.
		player.GrabWeapon.transform.position = player.OriginalHandPos;
		player.GrabWeapon.SetActive(false);
		player.Hand.SetActive(true);
		player.bGrabDestination = false;
		player.bGrabStart = false;
		Player.bGrabbed = false;
		player.bTouch = false;
	}
	IEnumerator NautilUlt(){
		yield return new WaitForSeconds(0.7f);
		Nautil_Ult.SetActive(false);
	}
	IEnumerator ThreshUltimate(){
		yield return new WaitForSeconds(3.5f);
		Thresh_Ult.SetActive(false);
	}
	
	/// <summary>
	/// The 0.2-second wait, in scaled time, keeps bGameStart false so GameTimer and gold do not
	/// start at once. Gold income runs only in ARCADE and GRAB.
	/// </summary>
	IEnumerator StartGame(){
		yield return new WaitForSeconds(0.2f);
		bGameStart = true;

		if(gameType == GameType.ARCADE || gameType == GameType.GRAB){
			StartCoroutine("GetGold");
		}
	}
	
	public void GameOver(){
		
		// Evade rounds end without a death sound. Other modes play the sound of the current
		// character.
		if(gameType != GameType.GRABvsEVADE){
			switch(character){
			case CharacterType.Blitz:
				SFX.PlayOneShot(Global.Dead);
				break;
			case CharacterType.Thresh:
				SFX.PlayOneShot(Global.Thresh_Dead);
				break;
			case CharacterType.Nautilus:
				SFX.PlayOneShot(Global.Nautil_Dead);
				break;
			}
		}
		
		// Setting bGameOver ends the MinionSpawn and HeroSpawn loops at their next check, and it
		// blocks gold ticks, mana regen and HP potions. The coroutines are also stopped by name at
		// the end of this method.
		bGameOver = true;
		InGame_UI.SetActive(false);
		Result_UI.SetActive(true);
		// The result panel starts fully transparent, and its alpha tween is reset and enabled so
		// it fades in from 0.
		Result_UI.GetComponent<UIPanel>().alpha = 0;
		Result_UI.GetComponent<TweenAlpha>().ResetToBeginning();
		Result_UI.GetComponent<TweenAlpha>().enabled = true;

		loadedObjects.Add(Result_UI);

		// BonusGold is a multiplier. Above 1, the extra part is shown as a percentage: 1.25 gives
		// (0.25 × 100) rounded, which is 25%.
		if(Global.BonusGold > 1f){
			Result_BonusGold.SetActive(true);
			Result_Label_BonusGold.text = Global.Strings[0][12] + Mathf.Round((Global.BonusGold-1)*100) + "%";
		}else{
			Result_BonusGold.SetActive(false);
		}


		// The shown total includes the multiplier and, when the daily bonus is pending, 500 more:
		// Gold 40 at 1.25 shows (int)50 + 500 = 550. The gold itself is banked later, in Restart.
		if(PlayerData.DailyGold){
			Result_DailyBonus.SetActive(true);
			Result_Label_DailyBonus.text = Global.Strings[0][13];
			
			int tempGold = (int)(Gold * Global.BonusGold) + 500;
			txt_ResultGold.text = tempGold.ToString();
		}else{
			Result_DailyBonus.SetActive(false);
			int tempGold = (int)(Gold * Global.BonusGold);
			txt_ResultGold.text = tempGold.ToString();
		}

		// The revive offer is hidden when no rewarded ad is loaded.
		if(!HZIncentivizedAd.IsAvailable()){
			ReviveAD.SetActive(false);
		}

		// Both modes' records are copied before either can be overwritten, so the tier checks
		// compare old against new. Ranked play also shows the ranking button.
		if(bRankGame){
			Result_Button_Ranking.SetActive(true);
			ArcadePreviousScore = PlayerData.RankArcade_Score;
			GrabPreviousScore = PlayerData.RankGrab_Score;
			
			if(gameType == GameType.ARCADE){
				
				// Only a higher score replaces the record. It is then saved and sent to
				// leaderboard 0; grab uses 1 and evade uses 2 to 4 by grabber.
				if(Score > PlayerData.RankArcade_Score){
					PlayerData.RankArcade_Score = Score;
					PlayerPrefs.SetInt("RankArcade_Score", Score);
					
					//리더보드 점수 전송
					Global.google.SendLeaderBoardScore(Score, 0);
				}
				
				txt_ResultScore.text = Score.ToString();
				txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankArcade_Score;

				CheckUpgradeTier();

				StartCoroutine("NextTierCheck");
			}
			else if(gameType == GameType.GRAB){
				
				if(Score > PlayerData.RankGrab_Score){
					PlayerData.RankGrab_Score = Score;
					PlayerPrefs.SetInt("RankGrab_Score", Score);
					
					//리더보드 점수 전송
					Global.google.SendLeaderBoardScore(Score, 1);
				}
				
				txt_ResultScore.text = Score.ToString();
				txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankGrab_Score;

				CheckUpgradeTier();

				StartCoroutine("NextTierCheck");
			}
			else if(gameType == GameType.GRABvsEVADE){
				
				// Evade rounds hide the revive offer and show the result buttons without the usual
				// tween delay.
				ReviveAD.SetActive(false);
				
				Result_Buttons.delay = 0;
				

				// Evade results are whole seconds survived, checked against a separate record for
				// grabber 1, 2 or 3. The best label is written before the check and again after a
				// new record.
				switch(Global.bSelectedDodgeEnemy){
				case 1:
					txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankEvade_Blitz_Score;
					
					if((int)GameTimer > PlayerData.RankEvade_Blitz_Score){
						PlayerData.RankEvade_Blitz_Score = (int)GameTimer;
						PlayerPrefs.SetInt("RankEvade_Blitz_Score", PlayerData.RankEvade_Blitz_Score);
						txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankEvade_Blitz_Score;
						
						//리더보드 점수 전송
						Global.google.SendLeaderBoardScore(PlayerData.RankEvade_Blitz_Score, 2);
					}
					break;
				case 2:
					txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankEvade_Thresh_Score;
					
					if((int)GameTimer > PlayerData.RankEvade_Thresh_Score){
						PlayerData.RankEvade_Thresh_Score = (int)GameTimer;
						PlayerPrefs.SetInt("RankEvade_Thresh_Score", PlayerData.RankEvade_Thresh_Score);
						txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankEvade_Thresh_Score;
						
						//리더보드 점수 전송
						Global.google.SendLeaderBoardScore(PlayerData.RankEvade_Thresh_Score, 3);
					}
					break;
				case 3:
					txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankEvade_Nautil_Score;
					
					if((int)GameTimer > PlayerData.RankEvade_Nautil_Score){
						PlayerData.RankEvade_Nautil_Score = (int)GameTimer;
						PlayerPrefs.SetInt("RankEvade_Nautil_Score", PlayerData.RankEvade_Nautil_Score);
						txt_BestScore.text = Global.Strings[0][14] + PlayerData.RankEvade_Nautil_Score;
						
						//리더보드 점수 전송
						Global.google.SendLeaderBoardScore(PlayerData.RankEvade_Nautil_Score, 4);
					}
					break;
				}


				// Tier widgets do not apply to evade. The score labels are moved to fixed higher
				// positions instead.
				Result_Label_NextTier.gameObject.SetActive(false);
				NextTierIndicator.SetActive(false);
				Current_Tier.gameObject.SetActive(false);
				EvadeMode.SetActive(false);

				txt_ResultScore.text = ((int)GameTimer).ToString();

				txt_ResultScore.transform.localPosition = new Vector3(0, 325, 0);
				txt_BestScore.transform.localPosition = new Vector3(0, 190, 0);
			}
		}else{
			// Unranked play uses the separate best-score records and sends nothing to the
			// leaderboards.
			Result_Button_Ranking.SetActive(false);
			
			ArcadePreviousScore = PlayerData.ArcadeBestScore;
			GrabPreviousScore = PlayerData.GrabBestScore;
			
			if(gameType == GameType.ARCADE){
				
				if(Score > PlayerData.ArcadeBestScore){
					PlayerData.ArcadeBestScore = Score;
					PlayerPrefs.SetInt("ArcadeScore", Score);
				}
				
				txt_ResultScore.text = Score.ToString();
				txt_BestScore.text = Global.Strings[0][14] + PlayerData.ArcadeBestScore;

				CheckUpgradeTier();
				
				StartCoroutine("NextTierCheck");
			}
			else if(gameType == GameType.GRAB){
				
				if(Score > PlayerData.GrabBestScore){
					PlayerData.GrabBestScore = Score;
					PlayerPrefs.SetInt("GrabScore", Score);
				}
				
				txt_ResultScore.text = Score.ToString();
				txt_BestScore.text = Global.Strings[0][14] + PlayerData.GrabBestScore;

				CheckUpgradeTier();
				
				StartCoroutine("NextTierCheck");
			}
			else if(gameType == GameType.GRABvsEVADE){
				
				ReviveAD.SetActive(false);
				
				Result_Buttons.delay = 0;
				
				switch(Global.bSelectedDodgeEnemy){
				case 1:
					txt_BestScore.text = Global.Strings[0][14] + PlayerData.Evade_BestTime_Blitz;
					
					if((int)GameTimer > PlayerData.Evade_BestTime_Blitz){
						PlayerData.Evade_BestTime_Blitz = (int)GameTimer;
						PlayerPrefs.SetInt("Evade_BestTime_Blitz", PlayerData.Evade_BestTime_Blitz);
						txt_BestScore.text = Global.Strings[0][14] + PlayerData.Evade_BestTime_Blitz;
					}
					break;
				case 2:
					txt_BestScore.text = Global.Strings[0][14] + PlayerData.Evade_BestTime_Thresh;
					
					if((int)GameTimer > PlayerData.Evade_BestTime_Thresh){
						PlayerData.Evade_BestTime_Thresh = (int)GameTimer;
						PlayerPrefs.SetInt("Evade_BestTime_Thresh", PlayerData.Evade_BestTime_Thresh);
						txt_BestScore.text = Global.Strings[0][14] + PlayerData.Evade_BestTime_Thresh;
					}
					break;
				case 3:
					txt_BestScore.text = Global.Strings[0][14] + PlayerData.Evade_BestTime_Nautil;
					
					if((int)GameTimer > PlayerData.Evade_BestTime_Nautil){
						PlayerData.Evade_BestTime_Nautil = (int)GameTimer;
						PlayerPrefs.SetInt("Evade_BestTime_Nautil", PlayerData.Evade_BestTime_Nautil);
						txt_BestScore.text = Global.Strings[0][14] + PlayerData.Evade_BestTime_Nautil;
					}
					break;
				}
				
				
				Result_Label_NextTier.gameObject.SetActive(false);
				NextTierIndicator.SetActive(false);
				Current_Tier.gameObject.SetActive(false);
				EvadeMode.SetActive(false);
				
				txt_ResultScore.text = ((int)GameTimer).ToString();
				
				txt_ResultScore.transform.localPosition = new Vector3(0, 325, 0);
				txt_BestScore.transform.localPosition = new Vector3(0, 190, 0);
			}
		}

		// The result buttons start transparent and fade in with their own tween.
		Result_Buttons.GetComponent<UIPanel>().alpha = 0;
		Result_Buttons.ResetToBeginning();
		Result_Buttons.enabled = true;

		// Stops every coroutine of the round that was started by name. Coroutines started from an
		// IEnumerator, such as the grabber's GrabTimer, are not reached by these calls.
		StopCoroutine("MinionSpawn");
		StopCoroutine("HeroSpawn");
		StopCoroutine("MinionSpawnMax");
		StopCoroutine("HeroSpawnMax");
		StopCoroutine("ManaRegen");
		StopCoroutine("GetGold");

		StopCoroutine("GenerateHPPack");
		StopCoroutine("GenerateGold");
		StopCoroutine("GenerateCoolTime");
	}

	/// <summary>
	/// Runs only while bGameOver is set, so a revive before the delay ends shows nothing. The popup
	/// scales in from zero. Thresholds are checked from highest down and the highest crossed one
	/// wins: an arcade record going from 180 to 320 crosses both 200 and 300, and gold is chosen.
	/// </summary>
	void UpgradeTier(){
		if(bGameOver){
			TierUp_UI.transform.localScale = new Vector3(0, 0, 0);
			TierUp_UI.GetComponent<TweenScale>().ResetToBeginning();
			TierUp_UI.GetComponent<TweenScale>().enabled = true;
			TierUp_UI.SetActive(true);

			loadedObjects.Add(TierUp_UI);
			
			if(gameType == GameType.ARCADE){
				
				// Arcade thresholds: above 100 bronze, 200 silver, 300 gold, 400 platinum, 550
				// diamond, 750 master, 1000 challenger. Both the popup image and the result
				// screen's current-tier sprite are set.
				if(bRankGame){
					if(ArcadePreviousScore <= 1000 && PlayerData.RankArcade_Score > 1000){
						TierImage.spriteName = "tier_challenger";
						Current_Tier.spriteName = "tier_challenger";
						TierText.text = Global.Strings[0][15];
					}else if(ArcadePreviousScore <= 750 && PlayerData.RankArcade_Score > 750){
						TierImage.spriteName = "tier_master";
						Current_Tier.spriteName = "tier_master";
						TierText.text = Global.Strings[0][16];
					}else if(ArcadePreviousScore <= 550 && PlayerData.RankArcade_Score > 550){
						TierImage.spriteName = "tier_diamond";
						Current_Tier.spriteName = "tier_diamond";
						TierText.text = Global.Strings[0][17];
					}else if(ArcadePreviousScore <= 400 && PlayerData.RankArcade_Score > 400){
						TierImage.spriteName = "tier_platinum";
						Current_Tier.spriteName = "tier_platinum";
						TierText.text = Global.Strings[0][18];
					}else if(ArcadePreviousScore <= 300 && PlayerData.RankArcade_Score > 300){
						TierImage.spriteName = "tier_gold";
						Current_Tier.spriteName = "tier_gold";
						TierText.text = Global.Strings[0][19];
					}else if(ArcadePreviousScore <= 200 && PlayerData.RankArcade_Score > 200){
						TierImage.spriteName = "tier_silver";
						Current_Tier.spriteName = "tier_silver";
						TierText.text = Global.Strings[0][20];
					}else if(ArcadePreviousScore <= 100 && PlayerData.RankArcade_Score > 100){
						TierImage.spriteName = "tier_bronze";
						Current_Tier.spriteName = "tier_bronze";
						TierText.text = Global.Strings[0][21];
					}
				}else{
					if(ArcadePreviousScore <= 1000 && PlayerData.ArcadeBestScore > 1000){
						TierImage.spriteName = "tier_challenger";
						Current_Tier.spriteName = "tier_challenger";
						TierText.text = Global.Strings[0][15];
					}else if(ArcadePreviousScore <= 750 && PlayerData.ArcadeBestScore > 750){
						TierImage.spriteName = "tier_master";
						Current_Tier.spriteName = "tier_master";
						TierText.text = Global.Strings[0][16];
					}else if(ArcadePreviousScore <= 550 && PlayerData.ArcadeBestScore > 550){
						TierImage.spriteName = "tier_diamond";
						Current_Tier.spriteName = "tier_diamond";
						TierText.text = Global.Strings[0][17];
					}else if(ArcadePreviousScore <= 400 && PlayerData.ArcadeBestScore > 400){
						TierImage.spriteName = "tier_platinum";
						Current_Tier.spriteName = "tier_platinum";
						TierText.text = Global.Strings[0][18];
					}else if(ArcadePreviousScore <= 300 && PlayerData.ArcadeBestScore > 300){
						TierImage.spriteName = "tier_gold";
						Current_Tier.spriteName = "tier_gold";
						TierText.text = Global.Strings[0][19];
					}else if(ArcadePreviousScore <= 200 && PlayerData.ArcadeBestScore > 200){
						TierImage.spriteName = "tier_silver";
						Current_Tier.spriteName = "tier_silver";
						TierText.text = Global.Strings[0][20];
					}else if(ArcadePreviousScore <= 100 && PlayerData.ArcadeBestScore > 100){
						TierImage.spriteName = "tier_bronze";
						Current_Tier.spriteName = "tier_bronze";
						TierText.text = Global.Strings[0][21];
					}
				}
				
			}else if(gameType == GameType.GRAB){
				
				// Grab thresholds are lower: above 50 bronze, 100 silver, 200 gold, 300 platinum,
				// 400 diamond, 550 master, 800 challenger.
				if(bRankGame){
					if(GrabPreviousScore <= 800 && PlayerData.RankGrab_Score > 800){
						TierImage.spriteName = "tier_challenger";
						Current_Tier.spriteName = "tier_challenger";
						TierText.text = Global.Strings[0][15];
					}else if(GrabPreviousScore <= 550 && PlayerData.RankGrab_Score > 550){
						TierImage.spriteName = "tier_master";
						Current_Tier.spriteName = "tier_master";
						TierText.text = Global.Strings[0][16];
					}else if(GrabPreviousScore <= 400 && PlayerData.RankGrab_Score > 400){
						TierImage.spriteName = "tier_diamond";
						Current_Tier.spriteName = "tier_diamond";
						TierText.text = Global.Strings[0][17];
					}else if(GrabPreviousScore <= 300 && PlayerData.RankGrab_Score > 300){
						TierImage.spriteName = "tier_platinum";
						Current_Tier.spriteName = "tier_platinum";
						TierText.text = Global.Strings[0][18];
					}else if(GrabPreviousScore <= 200 && PlayerData.RankGrab_Score > 200){
						TierImage.spriteName = "tier_gold";
						Current_Tier.spriteName = "tier_gold";
						TierText.text = Global.Strings[0][19];
					}else if(GrabPreviousScore <= 100 && PlayerData.RankGrab_Score > 100){
						TierImage.spriteName = "tier_silver";
						Current_Tier.spriteName = "tier_silver";
						TierText.text = Global.Strings[0][20];
					}else if(GrabPreviousScore <= 50 && PlayerData.RankGrab_Score > 50){
						TierImage.spriteName = "tier_bronze";
						Current_Tier.spriteName = "tier_bronze";
						TierText.text = Global.Strings[0][21];
					}
				}else{
					if(GrabPreviousScore <= 800 && PlayerData.GrabBestScore > 800){
						TierImage.spriteName = "tier_challenger";
						Current_Tier.spriteName = "tier_challenger";
						TierText.text = Global.Strings[0][15];
					}else if(GrabPreviousScore <= 550 && PlayerData.GrabBestScore > 550){
						TierImage.spriteName = "tier_master";
						Current_Tier.spriteName = "tier_master";
						TierText.text = Global.Strings[0][16];
					}else if(GrabPreviousScore <= 400 && PlayerData.GrabBestScore > 400){
						TierImage.spriteName = "tier_diamond";
						Current_Tier.spriteName = "tier_diamond";
						TierText.text = Global.Strings[0][17];
					}else if(GrabPreviousScore <= 300 && PlayerData.GrabBestScore > 300){
						TierImage.spriteName = "tier_platinum";
						Current_Tier.spriteName = "tier_platinum";
						TierText.text = Global.Strings[0][18];
					}else if(GrabPreviousScore <= 200 && PlayerData.GrabBestScore > 200){
						TierImage.spriteName = "tier_gold";
						Current_Tier.spriteName = "tier_gold";
						TierText.text = Global.Strings[0][19];
					}else if(GrabPreviousScore <= 100 && PlayerData.GrabBestScore > 100){
						TierImage.spriteName = "tier_silver";
						Current_Tier.spriteName = "tier_silver";
						TierText.text = Global.Strings[0][20];
					}else if(GrabPreviousScore <= 50 && PlayerData.GrabBestScore > 50){
						TierImage.spriteName = "tier_bronze";
						Current_Tier.spriteName = "tier_bronze";
						TierText.text = Global.Strings[0][21];
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets bUpgradeTier when either mode's record crossed a tier threshold this round. Both modes
	/// are checked whatever was played. The mode not played keeps a record equal to its copied
	/// previous value, and previous &lt;= T with new &gt; T cannot hold for equal values, so it
	/// never sets the flag.
	/// </summary>
	void CheckUpgradeTier(){

		if(bRankGame){
			if(ArcadePreviousScore <= 1000 && PlayerData.RankArcade_Score > 1000){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 750 && PlayerData.RankArcade_Score > 750){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 550 && PlayerData.RankArcade_Score > 550){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 400 && PlayerData.RankArcade_Score > 400){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 300 && PlayerData.RankArcade_Score > 300){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 200 && PlayerData.RankArcade_Score > 200){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 100 && PlayerData.RankArcade_Score > 100){
				bUpgradeTier = true;
			}
			
			if(GrabPreviousScore <= 800 && PlayerData.RankGrab_Score > 800){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 550 && PlayerData.RankGrab_Score > 550){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 400 && PlayerData.RankGrab_Score > 400){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 300 && PlayerData.RankGrab_Score > 300){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 200 && PlayerData.RankGrab_Score > 200){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 100 && PlayerData.RankGrab_Score > 100){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 50 && PlayerData.RankGrab_Score > 50){
				bUpgradeTier = true;
			}
		}else{
			if(ArcadePreviousScore <= 1000 && PlayerData.ArcadeBestScore > 1000){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 750 && PlayerData.ArcadeBestScore > 750){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 550 && PlayerData.ArcadeBestScore > 550){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 400 && PlayerData.ArcadeBestScore > 400){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 300 && PlayerData.ArcadeBestScore > 300){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 200 && PlayerData.ArcadeBestScore > 200){
				bUpgradeTier = true;
			}else if(ArcadePreviousScore <= 100 && PlayerData.ArcadeBestScore > 100){
				bUpgradeTier = true;
			}
			
			if(GrabPreviousScore <= 800 && PlayerData.GrabBestScore > 800){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 550 && PlayerData.GrabBestScore > 550){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 400 && PlayerData.GrabBestScore > 400){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 300 && PlayerData.GrabBestScore > 300){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 200 && PlayerData.GrabBestScore > 200){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 100 && PlayerData.GrabBestScore > 100){
				bUpgradeTier = true;
			}else if(GrabPreviousScore <= 50 && PlayerData.GrabBestScore > 50){
				bUpgradeTier = true;
			}
		}
	}

	/// <summary>
	/// Finds the band holding the current record and sets NextTierScore one above the band's top.
	/// An arcade record of 320 lies in the gold band 301–400, so the next tier starts at 401. The
	/// label and gauge start from currentScore, then after one second bScoring lets CalculateScore
	/// animate them.
	/// </summary>
	IEnumerator NextTierCheck(){
		if(bRankGame){
			if(gameType == GameType.ARCADE){

				if(PlayerData.RankArcade_Score >= 0 && PlayerData.RankArcade_Score <= 100){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_unrank";
					Next_Tier.spriteName = "tier_bronze";
					NextTierScore = 101;
				}else if(PlayerData.RankArcade_Score > 100 && PlayerData.RankArcade_Score <= 200){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_bronze";
					Next_Tier.spriteName = "tier_silver";
					NextTierScore = 201;
				}else if(PlayerData.RankArcade_Score > 200 && PlayerData.RankArcade_Score <= 300){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_silver";
					Next_Tier.spriteName = "tier_gold";
					NextTierScore = 301;
				}else if(PlayerData.RankArcade_Score > 300 && PlayerData.RankArcade_Score <= 400){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_gold";
					Next_Tier.spriteName = "tier_platinum";
					NextTierScore = 401;
				}else if(PlayerData.RankArcade_Score > 400 && PlayerData.RankArcade_Score <= 550){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_platinum";
					Next_Tier.spriteName = "tier_diamond";
					NextTierScore = 551;
				}else if(PlayerData.RankArcade_Score > 550 && PlayerData.RankArcade_Score <= 750){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_diamond";
					Next_Tier.spriteName = "tier_master";
					NextTierScore = 751;
				}else if(PlayerData.RankArcade_Score > 750 && PlayerData.RankArcade_Score <= 1000){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_master";
					Next_Tier.spriteName = "tier_challenger";
					NextTierScore = 1001;
				}else if(PlayerData.RankArcade_Score > 1000){
					// Above the top threshold the indicator is hidden, which also stops
					// CalculateScore from animating because it checks that the indicator is
					// active.
					NextTierIndicator.gameObject.SetActive(false);
				}
				
				sb.Remove(0, sb.Length);
				Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", currentScore, NextTierScore).ToString();

				Current_Score_Guage.fillAmount = (float)currentScore / NextTierScore;
				
				yield return new WaitForSeconds(1.0f);
				
				bScoring = true;
			}else if(gameType == GameType.GRAB){
				
				// Grab bands: 0–50 unranked, 51–100 bronze, 101–200 silver, 201–300 gold, 301–400
				// platinum, 401–550 diamond, 551–800 master.
				if(PlayerData.RankGrab_Score >= 0 && PlayerData.RankGrab_Score <= 50){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_unrank";
					Next_Tier.spriteName = "tier_bronze";
					NextTierScore = 51;
				}else if(PlayerData.RankGrab_Score > 50 && PlayerData.RankGrab_Score <= 100){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_bronze";
					Next_Tier.spriteName = "tier_silver";
					NextTierScore = 101;
				}else if(PlayerData.RankGrab_Score > 100 && PlayerData.RankGrab_Score <= 200){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_silver";
					Next_Tier.spriteName = "tier_gold";
					NextTierScore = 201;
				}else if(PlayerData.RankGrab_Score > 200 && PlayerData.RankGrab_Score <= 300){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_gold";
					Next_Tier.spriteName = "tier_platinum";
					NextTierScore = 301;
				}else if(PlayerData.RankGrab_Score > 300 && PlayerData.RankGrab_Score <= 400){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_platinum";
					Next_Tier.spriteName = "tier_diamond";
					NextTierScore = 401;
				}else if(PlayerData.RankGrab_Score > 400 && PlayerData.RankGrab_Score <= 550){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_diamond";
					Next_Tier.spriteName = "tier_master";
					NextTierScore = 551;
				}else if(PlayerData.RankGrab_Score > 550 && PlayerData.RankGrab_Score <= 800){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_master";
					Next_Tier.spriteName = "tier_challenger";
					NextTierScore = 801;
				}else if(PlayerData.RankGrab_Score > 800){
					NextTierIndicator.gameObject.SetActive(false);
				}
				
				sb.Remove(0, sb.Length);
				Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", currentScore, NextTierScore).ToString();
				
				Current_Score_Guage.fillAmount = (float)currentScore / NextTierScore;
				
				yield return new WaitForSeconds(1.0f);
				
				bScoring = true;
			}
		}else{
			if(gameType == GameType.ARCADE){
				
				if(PlayerData.ArcadeBestScore >= 0 && PlayerData.ArcadeBestScore <= 100){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_unrank";
					Next_Tier.spriteName = "tier_bronze";
					NextTierScore = 101;
				}else if(PlayerData.ArcadeBestScore > 100 && PlayerData.ArcadeBestScore <= 200){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_bronze";
					Next_Tier.spriteName = "tier_silver";
					NextTierScore = 201;
				}else if(PlayerData.ArcadeBestScore > 200 && PlayerData.ArcadeBestScore <= 300){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_silver";
					Next_Tier.spriteName = "tier_gold";
					NextTierScore = 301;
				}else if(PlayerData.ArcadeBestScore > 300 && PlayerData.ArcadeBestScore <= 400){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_gold";
					Next_Tier.spriteName = "tier_platinum";
					NextTierScore = 401;
				}else if(PlayerData.ArcadeBestScore > 400 && PlayerData.ArcadeBestScore <= 550){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_platinum";
					Next_Tier.spriteName = "tier_diamond";
					NextTierScore = 551;
				}else if(PlayerData.ArcadeBestScore > 550 && PlayerData.ArcadeBestScore <= 750){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_diamond";
					Next_Tier.spriteName = "tier_master";
					NextTierScore = 751;
				}else if(PlayerData.ArcadeBestScore > 750 && PlayerData.ArcadeBestScore <= 1000){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_master";
					Next_Tier.spriteName = "tier_challenger";
					NextTierScore = 1001;
				}else if(PlayerData.ArcadeBestScore > 1000){
					NextTierIndicator.gameObject.SetActive(false);
				}
				
				sb.Remove(0, sb.Length);
				Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", currentScore, NextTierScore).ToString();
				
				Current_Score_Guage.fillAmount = (float)currentScore / NextTierScore;
				
				yield return new WaitForSeconds(1.0f);
				
				bScoring = true;
			}else if(gameType == GameType.GRAB){
				
				if(PlayerData.GrabBestScore >= 0 && PlayerData.GrabBestScore <= 50){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_unrank";
					Next_Tier.spriteName = "tier_bronze";
					NextTierScore = 51;
				}else if(PlayerData.GrabBestScore > 50 && PlayerData.GrabBestScore <= 100){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_bronze";
					Next_Tier.spriteName = "tier_silver";
					NextTierScore = 101;
				}else if(PlayerData.GrabBestScore > 100 && PlayerData.GrabBestScore <= 200){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_silver";
					Next_Tier.spriteName = "tier_gold";
					NextTierScore = 201;
				}else if(PlayerData.GrabBestScore > 200 && PlayerData.GrabBestScore <= 300){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_gold";
					Next_Tier.spriteName = "tier_platinum";
					NextTierScore = 301;
				}else if(PlayerData.GrabBestScore > 300 && PlayerData.GrabBestScore <= 400){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_platinum";
					Next_Tier.spriteName = "tier_diamond";
					NextTierScore = 401;
				}else if(PlayerData.GrabBestScore > 400 && PlayerData.GrabBestScore <= 550){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_diamond";
					Next_Tier.spriteName = "tier_master";
					NextTierScore = 551;
				}else if(PlayerData.GrabBestScore > 550 && PlayerData.GrabBestScore <= 800){
					NextTierIndicator.gameObject.SetActive(true);
					Current_Tier.spriteName = "tier_master";
					Next_Tier.spriteName = "tier_challenger";
					NextTierScore = 801;
				}else if(PlayerData.GrabBestScore > 800){
					NextTierIndicator.gameObject.SetActive(false);
				}
				
				sb.Remove(0, sb.Length);
				Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", currentScore, NextTierScore).ToString();
				
				Current_Score_Guage.fillAmount = (float)currentScore / NextTierScore;
				
				yield return new WaitForSeconds(1.0f);
				
				bScoring = true;
			}
		}
	}

	/// <summary>
	/// Called every frame and does nothing until NextTierCheck sets bScoring. time grows by
	/// deltaTime / 1.5, so the Lerp reaches its target after 1.5 seconds. Mathf.Lerp clamps its
	/// factor at 1, so the gauge then stays at the target.
	/// </summary>
	void CalculateScore(){

		if(bScoring){
			if(gameType == GameType.ARCADE){

				if(NextTierIndicator.activeInHierarchy){
					if(bRankGame){
						if(Score > PlayerData.RankArcade_Score){
							if(currentScore < PlayerData.RankArcade_Score){
								time += Time.deltaTime / 1.5f;
								guageScore = Mathf.Lerp(currentScore, PlayerData.RankArcade_Score, time);
								
								sb.Remove(0, sb.Length);
								Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
								Current_Score_Guage.fillAmount = guageScore / NextTierScore;
							}
						}else if(Score <= PlayerData.RankArcade_Score && currentScore < Score){
							// Animates toward this round's Score. With Score 150 and NextTierScore
							// 201, after 0.75 seconds time is 0.5, the label reads "75 / 201" and
							// the fill is 75 / 201 ≈ 0.37.
							time += Time.deltaTime / 1.5f;
							guageScore = Mathf.Lerp(currentScore, Score, time);
							
							sb.Remove(0, sb.Length);
							Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
							Current_Score_Guage.fillAmount = guageScore / NextTierScore;
						}
					}else{
						if(Score > PlayerData.ArcadeBestScore){
							if(currentScore < PlayerData.ArcadeBestScore){
								time += Time.deltaTime / 1.5f;
								guageScore = Mathf.Lerp(currentScore, PlayerData.ArcadeBestScore, time);
								
								sb.Remove(0, sb.Length);
								Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
								Current_Score_Guage.fillAmount = guageScore / NextTierScore;
							}
						}else if(Score <= PlayerData.ArcadeBestScore && currentScore < Score){
							time += Time.deltaTime / 1.5f;
							guageScore = Mathf.Lerp(currentScore, Score, time);
							
							sb.Remove(0, sb.Length);
							Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
							Current_Score_Guage.fillAmount = guageScore / NextTierScore;
						}
					}

					// The tier-up is scheduled once: the flag is cleared in the same frame, so
					// later frames start no more coroutines.
					if(bUpgradeTier){
						bUpgradeTier = false;
						StartCoroutine(TierUpgrade());
					}
				}
			}else if(gameType == GameType.GRAB){

				// Same gauge animation for grab mode, against the grab records and grab bands.
				if(NextTierIndicator.activeInHierarchy){
					if(bRankGame){
						if(Score > PlayerData.RankGrab_Score){
							if(currentScore < PlayerData.RankGrab_Score){
								time += Time.deltaTime / 1.5f;
								guageScore = Mathf.Lerp(currentScore, PlayerData.RankGrab_Score, time);
								
								sb.Remove(0, sb.Length);
								Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
								Current_Score_Guage.fillAmount = guageScore / NextTierScore;
							}
						}else if(Score <= PlayerData.RankGrab_Score && currentScore < Score){
							time += Time.deltaTime / 1.5f;
							guageScore = Mathf.Lerp(currentScore, Score, time);
							
							sb.Remove(0, sb.Length);
							Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
							Current_Score_Guage.fillAmount = guageScore / NextTierScore;
						}
					}else{
						if(Score > PlayerData.GrabBestScore){
							if(currentScore < PlayerData.GrabBestScore){
								time += Time.deltaTime / 1.5f;
								guageScore = Mathf.Lerp(currentScore, PlayerData.GrabBestScore, time);
								
								sb.Remove(0, sb.Length);
								Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
								Current_Score_Guage.fillAmount = guageScore / NextTierScore;
							}
						}else if(Score <= PlayerData.GrabBestScore && currentScore < Score){
							time += Time.deltaTime / 1.5f;
							guageScore = Mathf.Lerp(currentScore, Score, time);
							
							sb.Remove(0, sb.Length);
							Result_Label_NextTier.text = sb.AppendFormat("{0} / {1}", (int)guageScore, NextTierScore).ToString();
							Current_Score_Guage.fillAmount = guageScore / NextTierScore;
						}
					}

					if(bUpgradeTier){
						bUpgradeTier = false;
						StartCoroutine(TierUpgrade());
					}
				}
			}
		}
	}

	/// <summary>
	/// Waits 1.5 seconds, the length of the gauge animation, before showing the tier-up popup.
	/// </summary>
	IEnumerator TierUpgrade(){

		yield return new WaitForSeconds(1.5f);

		UpgradeTier();
	}
	
	/// <summary>
	/// The pressed button is disabled at once so a second tap starts no second reload. bGameOver
	/// stops the running loops. timeScale is restored so the fade and the wait in Restart also run
	/// when leaving from pause.
	/// </summary>
	public void StartHome(UIButton pressed){
		pressed.enabled = false;

		bGameStart = false;
		bGameOver = true;
		
		Time.timeScale = 1f;
		
		// The 0.5-second fade matches the 0.5-second wait in Restart before the scene loads.
		TweenAlpha.Begin(fade, 0.5f, 1f);
		StartCoroutine(Restart());
	}
	
	public void StartRestart(UIButton pressed){
		pressed.enabled = false;

		bGameStart = false;
		bGameOver = true;
		
		Time.timeScale = 1f;

		// Static, so it survives the reload. Start then calls RestartGame instead of showing the
		// menu.
		bRestart = true;
		
		TweenAlpha.Begin(fade, 0.5f, 1f);		
		StartCoroutine(Restart());
	}
	
	/// <summary>
	/// Banks the round's gold before the reload. A pending daily bonus adds 500 to Gold and is
	/// marked used. Then Gold times BonusGold, truncated, is added to PlayerData.Gold and saved:
	/// Gold 40 with multiplier 1.0 and the daily bonus gives 540.
	/// </summary>
	IEnumerator Restart(){

		if(PlayerData.DailyGold){
			Gold += 500;
			PlayerData.DailyGold = false;
			PlayerPrefs.SetString("Daily", PlayerData.DailyGold.ToString());
		}

		PlayerData.Gold += (int)(Gold * Global.BonusGold);
		PlayerPrefs.SetInt("Gold", PlayerData.Gold);

		// The interstitial is requested during the fade, before the scene loads.
		Global.heyZap.InterstitialShow();

		yield return new WaitForSeconds(0.5f);
		// Loading the scene destroys this object and its coroutines. Static fields keep their
		// values, which is why Start resets them.
		SceneManager.LoadScene("grab");
	}
	
	public void Revive(){
		
		// The result-screen coroutines are stopped so the gauge and the tier popup do not carry on
		// into the resumed round.
		StopCoroutine("NextTierCheck");
		StopCoroutine("OpenNewMode");
		StopCoroutine("TierUpgrade");

		DamagedEffect.SetActive(false);
		ReviveAD.SetActive(false);
		
		// An open tier popup is closed through PopupClose, which also removes it from
		// loadedObjects and sets timeScale back to 1.
		if(TierUp_UI.activeInHierarchy){
			PopupClose(TierUp_UI);
		}

		InGame_UI.SetActive(true);
		
		switch(character){
		case CharacterType.Blitz:
			SFX.PlayOneShot(Global.Ultimate);
			break;
		case CharacterType.Thresh:
			SFX.PlayOneShot(Global.Thresh_Ult);
			break;
		case CharacterType.Nautilus:
			SFX.PlayOneShot(Global.Nautil_Ult);
			break;
		}


		// Revive plays the ultimate sound and animation and turns on KillZone, then Ultimate runs
		// the character's full ultimate as well. InActiveKillZone at the end turns KillZone off
		// after 0.1 seconds.
		player.GetComponent<Animator>().SetTrigger("isUlt");
		KillZone.SetActive(true);
		Ultimate();

		// HP and mana are refilled to the maxima from GameResetSetting, and both bars are redrawn.
		HP = HP_Max;
		Mana = Mana_Max;

		HPStatus();
		ManaStatus();

		// bGameOver must be cleared before the loops restart, since MinionSpawn and HeroSpawn exit
		// at once while it is set.
		bGameOver = false;

		// Static grab state on Player is cleared so the resumed round starts with no enemy held.
		Player.bGrabbed = false;
		Player.bKillGrabEnemy = false;
		Player.bEnemyShield = false;
		Player.GrabbedEnemy = 0;
		
		// The result animation state is reset so a later game over animates the gauge from the
		// start again.
		guageScore = 0;
		currentScore = 0;
		time = 0;
		
		bScoring = false;
		bUpgradeTier = false;
		
		Result_Buttons.GetComponent<UIPanel>().alpha = 0;
		Result_Buttons.ResetToBeginning();
		
		// GameOver left InGame_UI in loadedObjects below the result panel. Removing the result
		// panel makes InGame_UI the top again, so Escape pauses.
		Result_UI.SetActive(false);
		loadedObjects.Remove(Result_UI);
		
		// The coroutines GameOver stopped are restarted. StartGame brings back gold income for
		// ARCADE and GRAB.
		if(gameType == GameType.ARCADE || gameType == GameType.ARCADE_PRACTICE){

			StartCoroutine("MinionSpawn");
			StartCoroutine("MinionSpawnMax");
			StartCoroutine("HeroSpawnMax");
		}
		StartCoroutine("HeroSpawn");
		StartCoroutine("ManaRegen");
		
		StartCoroutine("StartGame");
		StartCoroutine("InActiveKillZone");
	}
	IEnumerator InActiveKillZone(){
		yield return new WaitForSeconds(0.1f);
		
		KillZone.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing when no rewarded ad is loaded. Global.ADType records which reward the ad is
	/// for: 1 here and 0 in ShowShopGold, the same numbers RewardType branches on.
	/// </summary>
	public void ShowReviveAD(){
		
		if(HZIncentivizedAd.IsAvailable()){
			Global.ADType = 1;
			Global.heyZap.RewardShow();
		}
	}

	public void ShowShopGold(){

		if(HZIncentivizedAd.IsAvailable()){
			Global.ADType = 0;
			Global.heyZap.RewardShow();
		}
	}

	/// <summary>
	/// type 0 grants 100 to 1000 gold, since integer Random.Range excludes 1001, and may add an
	/// item. type 1 revives. Types 2 and 3 set UIManager's heroType and call GetHero.
	/// </summary>
	public void RewardType(int type){
		
		if(type == 0){
			SFX.PlayOneShot(Global.GetGoldAD);
			int tempGold = Random.Range(100, 1001);
			PlayerData.Gold += tempGold;
			PlayerPrefs.SetInt("Gold", PlayerData.Gold);
			
			// The item roll happens only while at least one of the three capped items is below
			// level 10. Otherwise only the gold popup is shown.
			if(PlayerData.BansheeLevel < 10  || PlayerData.ZhonyaLevel < 10 || PlayerData.SpiritLevel < 10){
				
				// ItemProb runs from 0 to 10000, 10001 values. Below 1000 gives the first capped
				// item, 1000–1999 the second and 2000–2999 the third, each only if that item is
				// below level 10. 3000–4999 gives three HP potions, 5000–6999 three mana potions,
				// and anything else gold only. A roll in a maxed item's band matches no later
				// band: 500 with BansheeLevel 10 falls through to gold only.
				int ItemProb = Random.Range(0, 10001);
				
				if(ItemProb < 1000 && PlayerData.BansheeLevel < 10){//Get Item (10%)

					// The first grant also sets and saves the ownership flag. Both paths raise the
					// level by one and save it.
					if(PlayerData.bVansh == 0){
						PlayerData.bVansh = 1;
						PlayerPrefs.SetInt("bVansh", PlayerData.bVansh);
						PlayerData.BansheeLevel++;
						PlayerPrefs.SetInt("BansheeLevel", PlayerData.BansheeLevel);
					}else{
						PlayerData.BansheeLevel++;
						PlayerPrefs.SetInt("BansheeLevel", PlayerData.BansheeLevel);
					}

					GetPanel.SetActive(true);
					GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
					GetPanel.GetComponent<TweenAlpha>().enabled = true;
					GetItem_Sprite.spriteName = "banshee";
					GetItem.SetActive(true);
					GetOnlyGold.SetActive(false);
					GetLabel_Gold.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
					GetLabel_Item.text = Global.Strings[0][102];
				}else if(ItemProb >= 1000 && ItemProb < 2000 && PlayerData.ZhonyaLevel < 10){
					if(PlayerData.bZhonya == 0){
						PlayerData.bZhonya = 1;
						PlayerPrefs.SetInt("bZhonya", PlayerData.bZhonya);
						PlayerData.ZhonyaLevel++;
						PlayerPrefs.SetInt("ZhonyaLevel", PlayerData.ZhonyaLevel);
					}else{
						PlayerData.ZhonyaLevel++;
						PlayerPrefs.SetInt("ZhonyaLevel", PlayerData.ZhonyaLevel);
					}

					GetPanel.SetActive(true);
					GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
					GetPanel.GetComponent<TweenAlpha>().enabled = true;
					GetItem_Sprite.spriteName = "Zhonya";
					GetItem.SetActive(true);
					GetOnlyGold.SetActive(false);
					GetLabel_Gold.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
					GetLabel_Item.text = Global.Strings[0][117];
				}else if(ItemProb >= 2000 && ItemProb < 3000 && PlayerData.SpiritLevel < 10){
					if(PlayerData.bSpirit == 0){
						PlayerData.bSpirit = 1;
						PlayerPrefs.SetInt("bSpirit", PlayerData.bSpirit);
						PlayerData.SpiritLevel++;
						PlayerPrefs.SetInt("SpiritLevel", PlayerData.SpiritLevel);
					}else{
						PlayerData.SpiritLevel++;
						PlayerPrefs.SetInt("SpiritLevel", PlayerData.SpiritLevel);
					}

					GetPanel.SetActive(true);
					GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
					GetPanel.GetComponent<TweenAlpha>().enabled = true;
					GetItem_Sprite.spriteName = "SpiritVisage";
					GetItem.SetActive(true);
					GetOnlyGold.SetActive(false);
					GetLabel_Gold.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
					GetLabel_Item.text = Global.Strings[0][118];
				}else if(ItemProb >= 3000 && ItemProb < 5000){

					PlayerData.HP_Potion += 3;
					PlayerPrefs.SetInt("HP_Potion", PlayerData.HP_Potion);
					
					GetPanel.SetActive(true);
					GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
					GetPanel.GetComponent<TweenAlpha>().enabled = true;
					GetItem_Sprite.spriteName = "HP_Potion";
					GetItem.SetActive(true);
					GetOnlyGold.SetActive(false);
					GetLabel_Gold.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
					GetLabel_Item.text = Global.Strings[0][121];
				}else if(ItemProb >= 5000 && ItemProb < 7000){

					PlayerData.Mana_Potion += 3;
					PlayerPrefs.SetInt("Mana_Potion", PlayerData.Mana_Potion);
					
					GetPanel.SetActive(true);
					GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
					GetPanel.GetComponent<TweenAlpha>().enabled = true;
					GetItem_Sprite.spriteName = "Mana_Potion";
					GetItem.SetActive(true);
					GetOnlyGold.SetActive(false);
					GetLabel_Gold.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
					GetLabel_Item.text = Global.Strings[0][122];
				}else{//Only Gold

					GetPanel.SetActive(true);
					GetItem.SetActive(false);
					GetOnlyGold.SetActive(true);
					GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
					GetPanel.GetComponent<TweenAlpha>().enabled = true;
					GetLabel.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
				}
				
				// The item panel is refreshed so new potion counts and levels show at once.
				uiMgr.ItemPanelStatus();
			}else{
				GetPanel.SetActive(true);
				GetItem.SetActive(false);
				GetOnlyGold.SetActive(true);
				GetPanel.GetComponent<TweenAlpha>().ResetToBeginning();
				GetPanel.GetComponent<TweenAlpha>().enabled = true;
				GetLabel.text = Global.Strings[0][27] + "[FFE100FF]+" + tempGold + "[-]";
			}
			
			// Every gold label outside play shows the new PlayerData total.
			txt_ShopGold.text = PlayerData.Gold.ToString();
			txt_UpgradeGold.text = PlayerData.Gold.ToString();
			txt_DodgeGold.text = PlayerData.Gold.ToString();

			// Stamping the reward time starts the cooldown that RewardCooltime counts down.
			UpdateRewardTime();

			// Upgrade panels are refreshed against the new gold total.
			GameObject.Find("UpgradeManager").GetComponent<UpgradeManager>().UpgradeStatus();
			GameObject.Find("UpgradeManager").GetComponent<UpgradeManager>().DodgeUpgradeStatus();
		}else if(type == 1){
			
			Revive();
		}else if(type == 2){
			uiMgr.heroType = 1;
			uiMgr.GetHero();
		}else if(type == 3){
			uiMgr.heroType = 2;
			uiMgr.GetHero();
		}
	}

	/// <summary>
	/// Returns ticks left before the next reward: the cooldown minus the ticks since the last one.
	/// A tick is 100 ns, so with a 5-minute cooldown (3,000,000,000 ticks) and 2 minutes elapsed,
	/// 1,800,000,000 ticks, or 3 minutes, remain. Zero or negative means ready. DateTime.Now
	/// follows the device clock, so changing the clock moves the result.
	/// </summary>
	public static long GetRewardCoolDown(){

		return PlayerData.nRewardCooldown - (System.DateTime.Now.Ticks - PlayerData.rewardTime);
	}
	public static void UpdateRewardTime(){

		// Saved as a string because PlayerPrefs has no 64-bit integer type.
		PlayerData.rewardTime = System.DateTime.Now.Ticks;
		PlayerPrefs.SetString("RewardTime", PlayerData.rewardTime.ToString());
	}

	/// <summary>
	/// Runs every frame. When one of the three reward panels is on top of loadedObjects, it shows
	/// that panel's watch button once the cooldown is over and a mm:ss countdown otherwise; with no
	/// ad loaded, both are hidden. With no panel open and no round started, the main-menu ad button
	/// shows only when an ad is loaded and the cooldown is over.
	/// </summary>
	void RewardCooltime(){

		if(loadedObjects.Count != 0){
			if(loadedObjects[loadedObjects.Count-1].name == "UpgradeUI" || loadedObjects[loadedObjects.Count-1].name == "CostumeUI" || loadedObjects[loadedObjects.Count-1].name == "DodgeMode"){

				long remainTime = GetRewardCoolDown();
				
				if(HZIncentivizedAd.IsAvailable()){
					if(remainTime <= 0){
						if(loadedObjects[loadedObjects.Count-1].name == "UpgradeUI"){
							UpgradeAD.SetActive(true);
							UpgradeADCoolTime.SetActive(false);
						}else if(loadedObjects[loadedObjects.Count-1].name == "CostumeUI"){
							ShopAD.SetActive(true);
							ShopADCoolTime.SetActive(false);
						}else if(loadedObjects[loadedObjects.Count-1].name == "DodgeMode"){
							DodgeAD.SetActive(true);
							DodgeADCoolTime.SetActive(false);
						}
					}else{
						// TimeSpan.Minutes leaves out whole hours, so 1 h 2 min 5 s remaining
						// shows as 02:05.
						System.TimeSpan time = System.TimeSpan.FromTicks(remainTime);
						
						if(loadedObjects[loadedObjects.Count-1].name == "UpgradeUI"){
							UpgradeAD.SetActive(false);
							UpgradeADCoolTime.SetActive(true);
							UpgradeADCoolTime.transform.Find("Label_WatchAD").GetComponent<UILabel>().text = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
						}else if(loadedObjects[loadedObjects.Count-1].name == "CostumeUI"){
							ShopAD.SetActive(false);
							ShopADCoolTime.SetActive(true);
							ShopADCoolTime.transform.Find("Label_WatchAD").GetComponent<UILabel>().text = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
						}else if(loadedObjects[loadedObjects.Count-1].name == "DodgeMode"){
							DodgeAD.SetActive(false);
							DodgeADCoolTime.SetActive(true);
							DodgeADCoolTime.transform.Find("Label_WatchAD").GetComponent<UILabel>().text = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
						}
					}
				}else if(!HZIncentivizedAd.IsAvailable()){
					if(loadedObjects[loadedObjects.Count-1].name == "UpgradeUI"){
						UpgradeAD.SetActive(false);
						UpgradeADCoolTime.SetActive(false);
					}else if(loadedObjects[loadedObjects.Count-1].name == "CostumeUI"){
						ShopAD.SetActive(false);
						ShopADCoolTime.SetActive(false);
					}else if(loadedObjects[loadedObjects.Count-1].name == "DodgeMode"){
						DodgeAD.SetActive(false);
						DodgeADCoolTime.SetActive(false);
					}
				}
			}
		}else{
			if(!bGameStart){
				long remainTime = GetRewardCoolDown();
				
				if(HZIncentivizedAd.IsAvailable()){
					if(remainTime <= 0){
						MainAD.SetActive(true);
					}else{
						MainAD.SetActive(false);
					}
				}else if(!HZIncentivizedAd.IsAvailable()){
					MainAD.SetActive(false);
				}
			}
		}
	}

	public void ShowLeaderboard(){
		Global.google.ShowLeaderBoard();
	}
	public void ShowAchivement(){
		Global.google.ShowAchieveBoard();
	}

	/// <summary>
	/// Needs a potion in stock and a round still running. The sound plays only while PotionCool is
	/// false, and PotionCool is set after use. HP rises by 3 and is capped: HP 4 of 5 becomes 7 and
	/// is set back to 5.
	/// </summary>
	public void HPPotion(PotionManager script){
		if(!bGameOver && PlayerData.HP_Potion > 0){
			RestoreHPPool();

			if(!script.PotionCool){
				SFX.PlayOneShot(Global.RestoreHP);
			}
			PlayerData.HP_Potion--;
			PlayerPrefs.SetInt("HP_Potion", PlayerData.HP_Potion);

			HP += 3;
			
			if(HP >= HP_Max){
				HP = HP_Max;
			}

			HPStatus();
			
			script.PotionCool = true;
		}
	}
	/// <summary>
	/// Works only before game over. When a potion is in stock, one is used and the saved count
	/// updated, and mana rises by 100, capped at Mana_Max.
	/// </summary>
	public void ManaPotion(PotionManager script){
		if(!bGameOver){
			GetCooldownPool();
			
			if(PlayerData.Mana_Potion > 0){
				SFX.PlayOneShot(Global.CooldownSound);
				PlayerData.Mana_Potion--;
				PlayerPrefs.SetInt("Mana_Potion", PlayerData.Mana_Potion);
				
				Mana += 100;
				
				if(Mana >= Mana_Max){
					Mana = Mana_Max;
				}
				
				ManaStatus();
				
				script.PotionCool = true;
			}
		}
	}
	/// <summary>
	/// Same reuse-or-create pool as the label pools, but each effect is placed at the player's
	/// position. player must already be set by GameStart or RestartGame.
	/// </summary>
	void RestoreHPPool(){

		if(ObjectPool.GetRestoreHP.Count > 0){
			
			for(int i=0;i<ObjectPool.GetRestoreHP.Count;i++){
				if(!ObjectPool.GetRestoreHP[i].activeInHierarchy){
					ObjectPool.GetRestoreHP[i].SetActive(true);
					ObjectPool.GetRestoreHP[i].transform.position = player.transform.position;
					return;
				}
			}
			
			if(ObjectPool.GetRestoreHP[ObjectPool.GetRestoreHP.Count-1].activeInHierarchy){
				GameObject getHP = Instantiate(Global.Get_HPEffect);
				
				ObjectPool.GetRestoreHP.Add(getHP);
				
				getHP.SetActive(true);
				getHP.transform.position = player.transform.position;
			}
			
		}else{
			
			GameObject getHP = Instantiate(Global.Get_HPEffect);
			
			ObjectPool.GetRestoreHP.Add(getHP);
			
			getHP.SetActive(true);
			getHP.transform.position = player.transform.position;
		}
	}
	/// <summary>
	/// Same reuse-or-create pool for the cooldown effect from Global.Get_CooltimeEffect, placed at
	/// the player's position.
	/// </summary>
	void GetCooldownPool(){
		
		if(ObjectPool.GetCooldown.Count > 0){
			
			for(int i=0;i<ObjectPool.GetCooldown.Count;i++){
				if(!ObjectPool.GetCooldown[i].activeInHierarchy){
					ObjectPool.GetCooldown[i].SetActive(true);
					ObjectPool.GetCooldown[i].transform.position = player.transform.position;
					return;
				}
			}
			
			if(ObjectPool.GetCooldown[ObjectPool.GetCooldown.Count-1].activeInHierarchy){
				GameObject getCooldown = Instantiate(Global.Get_CooltimeEffect);
				
				ObjectPool.GetCooldown.Add(getCooldown);
				
				getCooldown.SetActive(true);
				getCooldown.transform.position = player.transform.position;
			}
			
		}else{
			
			GameObject getCooldown = Instantiate(Global.Get_CooltimeEffect);
			
			ObjectPool.GetCooldown.Add(getCooldown);
			
			getCooldown.SetActive(true);
			getCooldown.transform.position = player.transform.position;
		}
	}
}
