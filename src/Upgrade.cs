/// <summary>
/// Upgrade levels per character, loaded and saved by Global.
/// </summary>
public static class Upgrade {

	// Blitzcrank
	public static int HP_Level;
	public static int Mana_Level;
	public static int ManaRegen_Level;
	public static int GrabSpeed_Level;

	// Thresh
	public static int Thresh_HP_Level;
	public static int Thresh_Mana_Level;
	public static int Thresh_ManaRegen_Level;
	public static int Thresh_GrabSpeed_Level;

	// Nautilus
	public static int Nautil_HP_Level;
	public static int Nautil_Mana_Level;
	public static int Nautil_ManaRegen_Level;
	public static int Nautil_GrabSpeed_Level;

	// Evade
	public static int Evade_HP_Level;
	public static int Evade_Speed_Level;
	public static int Evade_Cooltime_Level;
}
