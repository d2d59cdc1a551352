// Stand-in for NGUI 2.x UIButton: isEnabled holds the state and switches the button's collider.
using UnityEngine;

[StandIn]
public class UIButton : MonoBehaviour
{
	bool mEnabled = true;

	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			mEnabled = value;
			Collider c = collider;
			if (c != null) c.enabled = value;
		}
	}
}
