/*
 * Holds 29 static lists of GameObjects for minions, labels, effects, pickups and named characters.
 * Any script can reach them by class name, without a reference to this component. Start empties
 * all of them, and the public fields carry Inspector-set integers and a parent Transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour
{
    #region Object
    /// <summary>
    /// Statics outlive the scene and any instance, so entries persist until some code removes them
    /// or Start clears the list.
    /// </summary>
    public static List<GameObject> Minions = new List<GameObject>();
    public static List<GameObject> GoldLabel = new List<GameObject>();
    public static List<GameObject> DamageLabel = new List<GameObject>();
    public static List<GameObject> ManaLabel = new List<GameObject>();
    public static List<GameObject> Lightnings = new List<GameObject>();
    public static List<GameObject> ThreshMelee = new List<GameObject>();
    public static List<GameObject> NautilMelee = new List<GameObject>();
    public static List<GameObject> GoldParticles = new List<GameObject>();

    public static List<GameObject> GetRestoreHP = new List<GameObject>();
    public static List<GameObject> GetCooldown = new List<GameObject>();

    public static List<GameObject> Evade_HPPack = new List<GameObject>();
    public static List<GameObject> Evade_CooltimePack = new List<GameObject>();
    public static List<GameObject> Evade_GoldPack = new List<GameObject>();
    

    // 애니
    public static List<GameObject> Annie = new List<GameObject>();
    public static List<GameObject> Ash = new List<GameObject>();
    public static List<GameObject> Soraka = new List<GameObject>();
    public static List<GameObject> Morgana = new List<GameObject>();
    public static List<GameObject> Caitlyn = new List<GameObject>();
    public static List<GameObject> Lucian = new List<GameObject>();
    public static List<GameObject> Vayne = new List<GameObject>();
    public static List<GameObject> Ezreal = new List<GameObject>();
    public static List<GameObject> Kassadin = new List<GameObject>();
    public static List<GameObject> Syndra = new List<GameObject>();
    public static List<GameObject> Darius = new List<GameObject>();
    public static List<GameObject> Yasuo = new List<GameObject>();
    public static List<GameObject> Leblanc = new List<GameObject>();
    public static List<GameObject> Zed = new List<GameObject>();
    public static List<GameObject> ZedShadow = new List<GameObject>();
    public static List<GameObject> ZedShadowEffect = new List<GameObject>();
    #endregion

    /// <summary>
    /// Public fields are serialized by Unity, so their values come from the Inspector or prefab
    /// rather than from this class.
    /// </summary>
    public Transform Parent;
    public int MinionMax;
    public int HeroMax;
    public int DamageLabelMax;
    public int ManaLabelMax;
    public int LightningMax;

    private int GoldLabelMax;

    /// <summary>
    /// Runs once per ObjectPool instance, on its first frame. Because the lists are static, each
    /// instance's Start empties them for every reader, including entries added after another
    /// instance started.
    /// </summary>
    void Start()
    {
        // List.Clear drops references only; the GameObjects themselves are neither destroyed nor
        // deactivated here.
        Minions.Clear();
        GoldLabel.Clear();
        DamageLabel.Clear();
        ManaLabel.Clear();
        Lightnings.Clear();
        ThreshMelee.Clear();
        NautilMelee.Clear();
        GoldParticles.Clear();

        // 애니
        Annie.Clear();
        Ash.Clear();
        Soraka.Clear();
        Morgana.Clear();
        Caitlyn.Clear();
        Lucian.Clear();
        Vayne.Clear();
        Ezreal.Clear();
        Kassadin.Clear();
        Syndra.Clear();
        Darius.Clear();
        Yasuo.Clear();
        Leblanc.Clear();
        Zed.Clear();
        ZedShadow.Clear();

        // The order of clearing does not matter, since the lists are independent.
        Evade_HPPack.Clear();
        Evade_CooltimePack.Clear();
        Evade_GoldPack.Clear();

        GetRestoreHP.Clear();
        GetCooldown.Clear();

        ZedShadowEffect.Clear();
    }

}
