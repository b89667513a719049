/*
 * Each frame, appends a rising counter, keeps only the latest 20 values and logs the oldest.
 */
using UnityEngine;
using System.Collections.Generic;
public class ListTest : MonoBehaviour
{

    int x;
    private List<int> intList = new List<int>();
    private void Update()
    {
        x = x + 1;
        intList.Add(x);
        if (intList.Count > 20)
        {
            intList.Remove(intList[0]);
        }
        Debug.Log(intList[0]);
    }
}
