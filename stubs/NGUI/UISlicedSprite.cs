// Stand-in for NGUI 2.x UISlicedSprite: a nine-sliced UISprite (no drawing here).
using UnityEngine;

[StandIn]
public class UISlicedSprite : UISprite
{
}
