/*
 * Forwards a click to the tower manager's Enter request.
 */
using UnityEngine;

public class BtnEnter : MonoBehaviour {

    void OnClick()
    {
		TowerManager.getInstance().Enter();
    }
}
