using UnityEngine;

/// <summary>
/// The upgrade screen: what one level of each upgrade adds, and the labels that show the levels and
/// the stats they give.
/// </summary>
public class UpgradeManager : MonoBehaviour {

	// Added per level: HP, mana, seconds off the mana regen interval, hand speed.
	public static int HP_Increase = 1;
	public static int Mana_Increase = 10;
	public static int ManaRegen_Increase = 1;
	public static int GrabSpeed_Increase = 1;

	public UpgradTabButtons TabButtons;
	public UILabel txt_Evade_HP_Level;
	public UILabel txt_Evade_Speed_Level;
	public UILabel txt_Evade_Cooltime_Level;

	/// <summary>
	/// Shows the selected character's levels and the stats GameEngine and Player make of them.
	/// </summary>
	public void UpgradeStatus(){
		int hp = Upgrade.HP_Level;
		int mana = Upgrade.Mana_Level;
		int regen = Upgrade.ManaRegen_Level;
		int grabSpeed = Upgrade.GrabSpeed_Level;

		switch(PlayerData.SelectedCharacter){
		case 1:
			hp = Upgrade.Thresh_HP_Level;
			mana = Upgrade.Thresh_Mana_Level;
			regen = Upgrade.Thresh_ManaRegen_Level;
			grabSpeed = Upgrade.Thresh_GrabSpeed_Level;
			break;
		case 2:
			hp = Upgrade.Nautil_HP_Level;
			mana = Upgrade.Nautil_Mana_Level;
			regen = Upgrade.Nautil_ManaRegen_Level;
			grabSpeed = Upgrade.Nautil_GrabSpeed_Level;
			break;
		}

		TabButtons.txt_HP_Level.text = "Lv." + hp;
		TabButtons.txt_Mana_Level.text = "Lv." + mana;
		TabButtons.txt_ManaRegen_Level.text = "Lv." + regen;
		TabButtons.txt_GrabSpeed_Level.text = "Lv." + grabSpeed;

		TabButtons.txt_HP_Stat.text = (3 + HP_Increase * hp).ToString();
		TabButtons.txt_Mana_Stat.text = (100 + Mana_Increase * mana).ToString();
		TabButtons.txt_ManaRegen_Stat.text = (3 - ManaRegen_Increase * regen).ToString();
		TabButtons.txt_GrabSpeed_Stat.text = (Player.BaseGrabSpeed + GrabSpeed_Increase * grabSpeed).ToString();
	}

	public void DodgeUpgradeStatus(){
		txt_Evade_HP_Level.text = "Lv." + Upgrade.Evade_HP_Level;
		txt_Evade_Speed_Level.text = "Lv." + Upgrade.Evade_Speed_Level;
		txt_Evade_Cooltime_Level.text = "Lv." + Upgrade.Evade_Cooltime_Level;
	}
}
