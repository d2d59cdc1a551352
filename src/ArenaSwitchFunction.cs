/*
 * When clicked, passes its id string to ArenaManager.SwitchFunction.
 */
using UnityEngine;

public class ArenaSwitchFunction : MonoBehaviour {

    //所属按钮
    public string id;

    void OnClick()
    {
        ArenaManager.GetInstance().SwitchFunction(id);
    }
}
