/*
 * Plays the assigned SkillSound once on the shared GameEngine.SFX source.
 */
using UnityEngine;

public class PlaySkillSound : MonoBehaviour {

    public AudioClip SkillSound;

	public void PlaySkill()
    {
        GameEngine.SFX.PlayOneShot(SkillSound);
    }
}
