using UnityEngine;

/// <summary>
/// Added to the evade hero by StartVSMode. While Invincibility is set, GrabHand does not grab it.
/// </summary>
public class PlayerController : MonoBehaviour {

	public bool Invincibility = false;
}
