// Stand-in for NGUI 2.x UISlider: holds its value from 0 to 1.
using UnityEngine;

[StandIn]
public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}
