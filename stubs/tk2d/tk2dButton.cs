// Stand-in for tk2d's tk2dButton: a touchable tk2d sprite button (switched by enabled).
using UnityEngine;

[StandIn]
public class tk2dButton : MonoBehaviour
{
}
