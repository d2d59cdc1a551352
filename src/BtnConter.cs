/*
 * Click handler that reads a number from its parent's name into the static index and then sends
 * the dispose message.
 */
using UnityEngine;

public class BtnConter : MonoBehaviour {

    public static int index; 
    void OnClick()
    {
        string s=((gameObject.transform.parent)as Transform).gameObject.name;
        // Drops the first six characters and parses the rest, so a parent named "abcdef12" gives
        // 12; a shorter or non-numeric name throws.
        index = System.Convert.ToInt32(s.Substring(6, s.Length - 6));
        MessMsgLogic.Get().SendDisposeMessMsg();
    }
}
