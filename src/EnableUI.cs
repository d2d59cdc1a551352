/*
 * Generic toggle: its camera's game object controls display and its UICamera controls input, each
 * only when assigned.
 */
using UnityEngine;

public class EnableUI : EnableBase {
    public Camera show;
    public UICamera input;
    public override void Set_Show(bool b) {
        if (show != null) {
            show.gameObject.active = b;
        }
    }
    public override void Set_Input(bool b) {
        if (input != null) {
            input.enabled = b;
        }
    }
}
