using UnityEngine;
using System.Collections;

/// <summary>
/// On each grabber skin: its hand, thrown as GrabWeapon, and the grab state shared with GameEngine
/// and GrabHand. In the evade mode the grabber throws at the evade hero on its own (GrabTimer).
/// </summary>
public class Player : MonoBehaviour {

	public static bool bGrabbed = false;
	/// <summary>
	/// The evade hero, set by StartVSMode.
	/// </summary>
	public static PlayerController player;
	public static bool bKillGrabEnemy = false;
	public static bool bEnemyShield = false;
	public static int GrabbedEnemy = 0;

	public GameObject Ult;
	public GameObject GrabWeapon;
	public GameObject Hand;
	public Vector3 OriginalHandPos;

	public bool bGrabDestination = false;
	public bool bGrabStart = false;
	public bool bTouch = false;

	/// <summary>
	/// Hand speed in units a second. The base stands until SettingGrabSpeed adds the upgrades.
	/// </summary>
	public const float BaseGrabSpeed = 10f;
	public float GrabSpeed = BaseGrabSpeed;

	public void SettingGrabSpeed(){
		int level = Upgrade.GrabSpeed_Level;

		switch(GameEngine.character){
		case CharacterType.Thresh:
			level = Upgrade.Thresh_GrabSpeed_Level;
			break;
		case CharacterType.Nautilus:
			level = Upgrade.Nautil_GrabSpeed_Level;
			break;
		}
		GrabSpeed = BaseGrabSpeed + UpgradeManager.GrabSpeed_Increase * level;
	}

	/// <summary>
	/// The evade grabber: now and then the hand flies to where the evade hero stands and back, each
	/// way taking the distance over GrabSpeed. A throw that comes back with the hero grabbed ends the
	/// round; the evade round has 1 HP.
	/// </summary>
	public IEnumerator GrabTimer(){
		GameEngine engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();

		while(!GameEngine.bGameOver){
			yield return new WaitForSeconds(Random.Range(1f, 3f));

			if(GameEngine.bGameOver){
				break;
			}

			Vector3 target = player.transform.position;
			float flight = Vector3.Distance(OriginalHandPos, target) / GrabSpeed;

			bGrabStart = true;
			Hand.SetActive(false);
			GrabWeapon.SetActive(true);

			yield return new WaitForSeconds(flight);
			GrabWeapon.transform.position = target;
			bGrabDestination = true;

			yield return new WaitForSeconds(flight);
			GrabWeapon.GetComponent<GrabHand>().Done();
			GrabWeapon.transform.position = OriginalHandPos;
			GrabWeapon.SetActive(false);
			Hand.SetActive(true);
			bGrabStart = false;
			bGrabDestination = false;

			if(bGrabbed){
				bGrabbed = false;
				engine.Damaged(1);
			}
		}
	}
}
