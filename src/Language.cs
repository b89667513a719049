/*
 * Fills UILabels with text from the first row of Global.Strings, chosen by scene. The PreLoad
 * scene fills MainText from entries 0 to 2, and the grab scene fills Text from many entries, some
 * of them shared by several labels. Three labels are built at run time from PlayerData levels:
 * each has a number in a colour code and a seconds or percent suffix, laid out according to
 * PlayerData.Language. Global.Strings must be loaded before Start runs, and the arrays must hold
 * every index written.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Language : MonoBehaviour {

    public UILabel[] MainText;
    public UILabel[] Text;

	/// <summary>
	/// Any scene other than PreLoad and grab leaves every label as authored.
	/// </summary>
	void Start () {
        // Scene names are compared exactly, case included.
        if (SceneManager.GetActiveScene().name == "PreLoad")
            MainLanguage();
        else if (SceneManager.GetActiveScene().name == "grab")
            ChangeLanguage();
	}

    /// <summary>
    /// Needs MainText to hold at least three labels.
    /// </summary>
    public void MainLanguage()
    {
        MainText[0].text = Global.Strings[0][0];
        MainText[1].text = Global.Strings[0][1];
        MainText[2].text = Global.Strings[0][2];
    }

    /// <summary>
    /// Labels are mapped to table entries by hand, not in sequence, so reordering the Text array in
    /// the scene changes which string each label shows. Text needs at least 106 labels, since index
    /// 105 is written.
    /// </summary>
    public void ChangeLanguage()
    {
        Text[0].text = Global.Strings[0][56];
        Text[1].text = Global.Strings[0][57];
        Text[2].text = Global.Strings[0][58];
        Text[3].text = Global.Strings[0][59];
        Text[4].text = Global.Strings[0][60];
        Text[5].text = Global.Strings[0][22];
        Text[6].text = Global.Strings[0][25];
        Text[7].text = Global.Strings[0][61];
        Text[8].text = Global.Strings[0][26];
        Text[9].text = Global.Strings[0][22];
        Text[10].text = Global.Strings[0][54];
        Text[11].text = Global.Strings[0][61];
        Text[12].text = Global.Strings[0][24];
        Text[13].text = Global.Strings[0][25];
        Text[14].text = Global.Strings[0][26];
        Text[15].text = Global.Strings[0][23];
        Text[16].text = Global.Strings[0][55];
        Text[17].text = Global.Strings[0][23];
        Text[18].text = Global.Strings[0][25];
        Text[19].text = Global.Strings[0][61];
        Text[20].text = Global.Strings[0][62];
        Text[21].text = Global.Strings[0][90];
        Text[22].text = Global.Strings[0][89];
        Text[23].text = Global.Strings[0][63];
        Text[24].text = Global.Strings[0][64];
        Text[25].text = Global.Strings[0][85];
        // Entries 91 to 95 fill three consecutive groups of five labels, at Text indices 26 to 30,
        // 31 to 35 and 36 to 40.
        Text[26].text = Global.Strings[0][91];
        Text[27].text = Global.Strings[0][92];
        Text[28].text = Global.Strings[0][93];
        Text[29].text = Global.Strings[0][94];
        Text[30].text = Global.Strings[0][95];
        Text[31].text = Global.Strings[0][91];
        Text[32].text = Global.Strings[0][92];
        Text[33].text = Global.Strings[0][93];
        Text[34].text = Global.Strings[0][94];
        Text[35].text = Global.Strings[0][95];
        Text[36].text = Global.Strings[0][91];
        Text[37].text = Global.Strings[0][92];
        Text[38].text = Global.Strings[0][93];
        Text[39].text = Global.Strings[0][94];
        Text[40].text = Global.Strings[0][95];
        // Entries 65 to 68 recur here in a different order, so each label's index must be checked
        // on its own.
        Text[41].text = Global.Strings[0][66];
        Text[42].text = Global.Strings[0][67];
        Text[43].text = Global.Strings[0][65];
        Text[44].text = Global.Strings[0][68];
        Text[45].text = Global.Strings[0][85];
        Text[46].text = Global.Strings[0][65];
        Text[47].text = Global.Strings[0][66];
        Text[48].text = Global.Strings[0][67];
        Text[50].text = Global.Strings[0][97];
        Text[51].text = Global.Strings[0][70];
        Text[52].text = Global.Strings[0][70];
        Text[53].text = Global.Strings[0][72];
        Text[54].text = Global.Strings[0][29];
        Text[55].text = Global.Strings[0][30];
        Text[56].text = Global.Strings[0][31];
        Text[57].text = Global.Strings[0][32];
        Text[58].text = Global.Strings[0][33];
        Text[59].text = Global.Strings[0][34];
        Text[60].text = Global.Strings[0][35];
        Text[61].text = Global.Strings[0][36];
        Text[62].text = Global.Strings[0][72];
        Text[63].text = Global.Strings[0][29];
        Text[64].text = Global.Strings[0][30];
        Text[65].text = Global.Strings[0][31];
        Text[66].text = Global.Strings[0][32];
        Text[67].text = Global.Strings[0][33];
        Text[68].text = Global.Strings[0][34];
        Text[69].text = Global.Strings[0][35];
        Text[70].text = Global.Strings[0][36];
        // Entries 74 and 76 come out of order, with 74 going to index 71 and 76 to index 72.
        Text[71].text = Global.Strings[0][74];
        Text[72].text = Global.Strings[0][76];
        Text[73].text = Global.Strings[0][75];
        Text[74].text = Global.Strings[0][77];
        Text[75].text = Global.Strings[0][78];
        Text[76].text = Global.Strings[0][79];
        Text[77].text = Global.Strings[0][80];
        Text[78].text = Global.Strings[0][81];
        Text[79].text = Global.Strings[0][82];
        Text[80].text = Global.Strings[0][85];
        Text[81].text = Global.Strings[0][83];
        Text[82].text = Global.Strings[0][84];
        Text[83].text = Global.Strings[0][96];
        Text[84].text = Global.Strings[0][86];
        Text[85].text = Global.Strings[0][87];
        Text[86].text = Global.Strings[0][88];
        Text[87].text = Global.Strings[0][108];
        // Entry 98 fills three labels and entry 99 fills four.
        Text[88].text = Global.Strings[0][98];
        Text[89].text = Global.Strings[0][98];
        Text[90].text = Global.Strings[0][98];
        Text[91].text = Global.Strings[0][101];
        Text[92].text = Global.Strings[0][99];
        Text[93].text = Global.Strings[0][99];
        Text[94].text = Global.Strings[0][99];
        Text[95].text = Global.Strings[0][99];
        Text[96].text = Global.Strings[0][109];
        Text[97].text = Global.Strings[0][110];
        Text[98].text = Global.Strings[0][111];
        // Shows 30 minus BansheeLevel seconds, so level 5 gives 25. Language 2 uses its own
        // seconds suffix, and the others use s.
        if (PlayerData.Language == 2)
            Text[99].text = Global.Strings[0][112] + "[32FF00FF]" + (30 - PlayerData.BansheeLevel) + "초[-])";
        else
            Text[99].text = Global.Strings[0][112] + "[32FF00FF]" + (30 - PlayerData.BansheeLevel) + "s[-])";
        // The integer sum divided by 100.0f gives a float: ZhonyaLevel 3 gives 280 / 100 = 2.8.
        // Language 2 puts the number before entry 113, and the others put it after.
        if (PlayerData.Language == 2)
            Text[100].text = "[32FF00FF]" + (250 + PlayerData.ZhonyaLevel * 10) / 100.0f + "초[-]" + Global.Strings[0][113];
        else
            Text[100].text = Global.Strings[0][113] + "[32FF00FF]" + (250 + PlayerData.ZhonyaLevel * 10) / 100.0f + "s[-]";
        // The percent is 10 plus twice SpiritLevel, so level 4 gives +18%; language 2 also adds a
        // line break and entry 115.
        if (PlayerData.Language == 2)
            Text[101].text = Global.Strings[0][114] + " [32FF00FF]+" + (10 + PlayerData.SpiritLevel * 2) + "%[-]\n" + Global.Strings[0][115];
        else
            Text[101].text = Global.Strings[0][114] + " [32FF00FF]+" + (10 + PlayerData.SpiritLevel * 2) + "%[-]";
        // Entry 116 fills three labels.
        Text[102].text = Global.Strings[0][116];
        Text[103].text = Global.Strings[0][116];
        Text[104].text = Global.Strings[0][116];
        Text[105].text = Global.Strings[0][119];
    }

}
