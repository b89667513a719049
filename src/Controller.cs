using UnityEngine;

/// <summary>
/// The type of GameEngine.controller.
/// </summary>
public class Controller : MonoBehaviour {
}
