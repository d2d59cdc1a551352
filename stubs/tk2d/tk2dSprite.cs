// Stand-in for tk2d's tk2dSprite: a sprite drawn from a sprite collection.
using UnityEngine;

[StandIn]
public class tk2dSprite : MonoBehaviour
{
}
