// Stand-in for NGUI 2.x UIInput: holds the typed text.
using UnityEngine;

[StandIn]
public class UIInput : MonoBehaviour
{
	public string text = "";
}
