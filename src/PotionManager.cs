using UnityEngine;

/// <summary>
/// On each potion button. GameEngine sets PotionCool after a use; it clears again after CoolTime
/// seconds of play.
/// </summary>
public class PotionManager : MonoBehaviour {

	public bool PotionCool = false;
	public float CoolTime = 3f;

	private float coolTimer = 0f;

	void Update () {
		if(PotionCool){
			coolTimer += Time.deltaTime;

			if(coolTimer >= CoolTime){
				coolTimer = 0f;
				PotionCool = false;
			}
		}
	}
}
