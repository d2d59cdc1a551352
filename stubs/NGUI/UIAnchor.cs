// Stand-in for NGUI 2.x UIAnchor: the screen side an object is pinned to.
using UnityEngine;

[StandIn]
public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Side side = Side.Center;
}
