using UnityEngine;

/// <summary>
/// Base of the buttons that act on NGUI presses: OnPress hands the pressed state to myPress.
/// </summary>
public class ButtonParent : MonoBehaviour
{
	void OnPress(bool isPressed)
	{
		myPress(isPressed);
	}

	public virtual void myPress(bool isPress)
	{
	}
}
