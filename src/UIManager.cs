using UnityEngine;

/// <summary>
/// Panels of the main menu: the dodge panel's pages and grabber choice, the shop and upgrade
/// screens, the item panel, and the evade heroes a reward unlocks.
/// </summary>
public class UIManager : MonoBehaviour {

	public static int nDodgePagePhase = 0;
	/// <summary>
	/// The dodge hero GetHero unlocks, an index into Global.hasDodgeCharacter.
	/// </summary>
	public int heroType;

	public GameObject[] DodgePages;
	public GameObject CostumeUI;
	public GameObject UpgradeUI;

	public UILabel txt_BansheeLevel;
	public UILabel txt_ZhonyaLevel;
	public UILabel txt_SpiritLevel;
	public UILabel txt_HPPotion;
	public UILabel txt_ManaPotion;

	/// <summary>
	/// Shows page nDodgePagePhase of the dodge panel, 0 the first.
	/// </summary>
	public void Dodge_Panel(){
		for(int i=0;i<DodgePages.Length;i++){
			DodgePages[i].SetActive(i == nDodgePagePhase);
		}
	}

	/// <summary>
	/// The grabber that chases the evade hero: 1 Blitzcrank, 2 Thresh, 3 Nautilus. Then the panel
	/// turns to its second page.
	/// </summary>
	public void SelectDodgeEnemy(GameObject pressed){
		if(pressed.name == "Button_Dodge_Blitz"){
			Global.bSelectedDodgeEnemy = 1;
		}else if(pressed.name == "Button_Dodge_Thresh"){
			Global.bSelectedDodgeEnemy = 2;
		}else if(pressed.name == "Button_Dodge_Nautil"){
			Global.bSelectedDodgeEnemy = 3;
		}
		nDodgePagePhase = 1;
		Dodge_Panel();
	}

	/// <summary>
	/// Opens the shop (Button_Shop) or the upgrade screen (Button_Upgrade) with its labels filled.
	/// </summary>
	public void OpenMenuPanel(GameObject pressed){
		GameObject panel = null;
		if(pressed.name == "Button_Shop"){
			ItemPanelStatus();
			panel = CostumeUI;
		}else if(pressed.name == "Button_Upgrade"){
			UpgradeManager upgradeManager = GameObject.Find("UpgradeManager").GetComponent<UpgradeManager>();
			upgradeManager.UpgradeStatus();
			upgradeManager.DodgeUpgradeStatus();
			panel = UpgradeUI;
		}

		panel.SetActive(true);
		GameEngine.loadedObjects.Add(panel);
	}

	public void ItemPanelStatus(){
		txt_BansheeLevel.text = "Lv." + PlayerData.BansheeLevel;
		txt_ZhonyaLevel.text = "Lv." + PlayerData.ZhonyaLevel;
		txt_SpiritLevel.text = "Lv." + PlayerData.SpiritLevel;
		txt_HPPotion.text = "x" + PlayerData.HP_Potion;
		txt_ManaPotion.text = "x" + PlayerData.Mana_Potion;
	}

	public void GetHero(){
		Global.hasDodgeCharacter[heroType] = 1;
		Global.SaveData();
	}
}
