/*
 * Holds public references to the upgrade tab's four upgrade buttons, plus a level label and a stat
 * label for each upgrade, with no behavior of its own.
 */
using UnityEngine;

public class UpgradTabButtons : MonoBehaviour
{
    public UIButton Button_HP_Upgrade;
    public UIButton Button_Mana_Upgrade;
    public UIButton Button_ManaRegen_Upgrade;
    public UIButton Button_GrabSpeed_Upgrade;
    public UILabel txt_HP_Level;
    public UILabel txt_Mana_Level;
    public UILabel txt_ManaRegen_Level;
    public UILabel txt_GrabSpeed_Level;
    public UILabel txt_HP_Stat;
    public UILabel txt_Mana_Stat;
    public UILabel txt_ManaRegen_Stat;
    public UILabel txt_GrabSpeed_Stat;
}
