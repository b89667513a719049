/*
 * Deactivates its object two seconds after each enable, using a coroutine started in OnEnable.
 */
using UnityEngine;
using System.Collections;

public class HideEffect : MonoBehaviour {

    void OnEnable()
    {
        StartCoroutine(Hide());
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(2.0f);
        gameObject.SetActive(false);
    }
	
}
