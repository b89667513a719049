using UnityEngine;

/// <summary>
/// Marks a hero or minion prefab as an enemy. StartVSMode removes it from the hero it turns into
/// the evade player.
/// </summary>
public class Enemy : MonoBehaviour {
}
