// Stand-in for NGUI 2.x UICamera: the component that turns touches on a camera into NGUI events.
using UnityEngine;

[StandIn]
public class UICamera : MonoBehaviour
{
}
