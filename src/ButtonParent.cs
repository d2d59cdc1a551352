using UnityEngine;

/// <summary>
/// Base of the buttons that act on NGUI presses: OnPress tells a running script which button was
/// released (GameScript.CheckButtonWaited) and hands the pressed state to myPress.
/// </summary>
public class ButtonParent : MonoBehaviour
{
	void OnPress(bool isPressed)
	{
		if (!isPressed) GameScript.CheckButtonWaited(name);
		myPress(isPressed);
	}

	public virtual void myPress(bool isPress)
	{
	}
}
