// Stand-in for NGUI 2.x UIButton: isEnabled is held by the button's collider, as NGUI keeps it.
using UnityEngine;

[StandIn]
public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { return collider.enabled; }
		set { collider.enabled = value; }
	}
}
