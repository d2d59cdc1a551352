// Stand-in for NGUI 2.x UICheckbox: a click toggles isChecked, and a change sends OnActivate(bool).
using UnityEngine;

[StandIn]
public class UICheckbox : MonoBehaviour
{
	protected bool mChecked = true;

	public virtual bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value) return;
			mChecked = value;
			gameObject.SendMessage("OnActivate", value, SendMessageOptions.DontRequireReceiver);
		}
	}

	protected virtual void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	// Makes the box stop taking touches.
	public virtual void SetDisale()
	{
		enabled = false;
		collider.enabled = false;
	}
}
