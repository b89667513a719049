/*
 * Sets its label to string table entry 103 on Start.
 */
using UnityEngine;

public class Notification : MonoBehaviour {

    public UILabel text;

    public static bool bShown = false;

    void Start()
    {
        text.text = Global.Strings[0][103];
    }
}
