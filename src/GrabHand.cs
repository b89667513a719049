/*
 * Handles a grab hand's 2D trigger hits. Start caches the GameEngine component and derives Type
 * from the object's layer. OnTriggerEnter2D reacts only when Type is 1: it marks the player
 * grabbed, sets bHit and plays a grab sound. OnEnable clears bHit, Done reads it to charge mana
 * through the engine, and Hide deactivates the object.
 */
using UnityEngine;

public class GrabHand : MonoBehaviour {

    GameEngine engine;
    int Type = 0;
    public bool bHit = false;

	void Start () {
        // Start throws if no object named GameEngine exists.
        engine = GameObject.Find("GameEngine").GetComponent<GameEngine>();
        // Layer 11 gives Type 1 and layer 12 gives Type 2; any other layer leaves it at 0.
        if (gameObject.layer == 11) Type = 1;
        else if (gameObject.layer == 12) Type = 2;
	}

    private void OnEnable()
    {
        // Cleared on every enable so a reactivated hand starts unhit.
        bHit = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == 8 || col.gameObject.layer == 9 || col.gameObject.layer == 16)
        {
            if (Type == 1)
            {
                // The sound follows GameEngine.character; any other character still grabs, but
                // silently.
                if (GameEngine.gameType != GameType.GRABvsEVADE)
                {
                    switch (GameEngine.character)
                    {
                        case CharacterType.Blitz: // 블리츠
                            GameEngine.SFX.PlayOneShot(Global.Grabbed, 0.7f);
                            break;
                        case CharacterType.Thresh: // 쓰레쉬
                            GameEngine.SFX.PlayOneShot(Global.Thresh_Grabbed, 0.7f);
                            break;
                        case CharacterType.Nautilus: // 노틸러스
                            GameEngine.SFX.PlayOneShot(Global.Nautil_Grabbed, 0.7f);
                            break;
                    }
                    Player.bGrabbed = true;
                    bHit = true;
                }
                else if (GameEngine.gameType == GameType.GRABvsEVADE)
                {
                    // Expects a PlayerController on the collider; invincible targets are skipped,
                    // with no flag set and no sound.
                    if (!col.GetComponent<PlayerController>().Invincibility)
                    {
                        Player.bGrabbed = true;
                        bHit = true;
                        // Values other than 1 to 3 play nothing.
                        switch (Global.bSelectedDodgeEnemy)
                        {
                            case 1: // 블리츠
                                GameEngine.SFX.PlayOneShot(Global.Grabbed, 0.7f);
                                break;
                            case 2: // 쓰레쉬
                                GameEngine.SFX.PlayOneShot(Global.Thresh_Grabbed, 0.7f);
                                break;
                            case 3: // 노틸러스
                                GameEngine.SFX.PlayOneShot(Global.Nautil_Grabbed, 0.7f);
                                break;
                        }
                    }
                }
            }
        }
    }

    public void Done()
    {
        if (bHit == false && GameEngine.gameType == GameType.ARCADE | GameEngine.gameType == GameType.GRAB)
        {
            engine.MinusMana(GameEngine.AttackCost);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
