/*
 * Deactivates its object one second after each enable, first stopping any running Hide coroutine.
 */
using UnityEngine;
using System.Collections;

public class ParticleDestroy : MonoBehaviour {

    void OnEnable()
    {
        StopCoroutine("Hide");
        StartCoroutine("Hide");
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(1.0f);
        gameObject.SetActive(false);
    }

}
