/*
 * Base for screen toggles: each registers itself with GameManager under its uiType, and subclasses
 * define how it is shown and how it takes input.
 */
using UnityEngine;

public abstract class EnableBase : MonoBehaviour {
    public UiType uiType;
    public abstract void Set_Show(bool b);
    public abstract void Set_Input(bool b);
    /// <summary>
    /// A subclass that declares its own Start hides this one and must call base.Start to stay
    /// registered.
    /// </summary>
    protected void Start() {
        GameManager.RegisterGameObject(this, uiType);
    }
    /// <summary>
    /// Closes input for this screen by uiType, not by instance.
    /// </summary>
    public void CloseMe() {
        GameManager.CloseUiInput(uiType);
    }
}
