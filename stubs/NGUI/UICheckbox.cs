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

	// Shows the box unticked, without a message (its caller clears what the box stands for itself).
	public virtual void SetDisale()
	{
		mChecked = false;
	}
}
