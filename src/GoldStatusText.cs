/*
 * Caches this object's UILabel in Awake so the static UpdateGold can show PlayerData.Gold.
 */
using UnityEngine;

public class GoldStatusText : MonoBehaviour {

    public static UILabel GoldText;

    void Awake()
    {
        GoldText = GetComponent<UILabel>();
    }

    public static void UpdateGold() 
    {
        GoldText.text = PlayerData.Gold.ToString();
    }

}
