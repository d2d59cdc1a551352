// Stand-in for tk2d's tk2dSpriteCollectionData: the built data of a sprite collection.
using UnityEngine;

[StandIn]
public class tk2dSpriteCollectionData : MonoBehaviour
{
}
