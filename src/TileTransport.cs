/*
 * Teleports the player to mTargetU3D in three stages keyed on the player's Adventure action.
 * OnTriggerEnter latches the object named Player and highlights the tile. OnTriggerStay stops the
 * player and plays the disappear effect: at once from StandBy, or, while moving along a path, when
 * the player reaches this tile's cell. Once that effect ends, it moves the player to the target,
 * plays the appear effect and releases it.
 */
using UnityEngine;

public class TileTransport : MonoBehaviour
{
    public GameObject mTargetU3D;
    public Texture2D mHighlightU3D;

    private Texture2D mDefTexture;

    private Adventure mAdventrue;

    void Awake()
    {
        mDefTexture = gameObject.renderer.material.mainTexture as Texture2D;
    }

    void OnTriggerEnter(Collider collider)
    {
        if (mAdventrue == null)
        {
            if (collider.gameObject.name == "Player")
            {
                mAdventrue = collider.gameObject.GetComponent<Adventure>();
                gameObject.renderer.material.mainTexture = mHighlightU3D;
            }
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (mAdventrue != null && mAdventrue.gameObject == collider.gameObject)
        {
            switch (mAdventrue.GetAction())
            {
                case AdventureAction.StandBy:
                    mAdventrue.Stop();
                    mAdventrue.ClearDirection();
                    mAdventrue.ShowEventEffect(EffectType.Disappear);
                    mAdventrue.SetAction(AdventureAction.TriggerEvent);
                    break;
                case AdventureAction.MoveAlongPath:
                    // Flooring compares whole-unit cells. A player at x 3.7, z 5.2 and a tile at
                    // 3.0, 5.0 both give 3 and 5, so the teleport starts once the player is inside
                    // the tile's cell.
                    if (Mathf.Floor(mAdventrue.gameObject.transform.position.x) == Mathf.Floor(gameObject.transform.position.x) &&
                        Mathf.Floor(mAdventrue.gameObject.transform.position.z) == Mathf.Floor(gameObject.transform.position.z))
                    {
                        mAdventrue.Stop();
                        mAdventrue.ClearDirection();
                        mAdventrue.ShowEventEffect(EffectType.Disappear);
                        mAdventrue.SetAction(AdventureAction.TriggerEvent);
                        Audio.PlaySound("transmission");
                    }
                    break;
                case AdventureAction.TriggerEvent:
                    if (!mAdventrue.IsEffectPlaying())
                    {
                        Log.AddLine(StaticTableData.GetTips(103046.ToString()));
                        mAdventrue.OpenMessageBox(StaticTableData.GetTips(103046.ToString()));

	                    // Only x and z come from the target; the player keeps its height.
	                    mAdventrue.gameObject.transform.position = new Vector3(mTargetU3D.transform.position.x, mAdventrue.gameObject.transform.position.y, mTargetU3D.transform.position.z);
                        mAdventrue.ShowEventEffect(EffectType.Appear);
                        mAdventrue.SetAction(AdventureAction.WaitForFreedom);

                        // Restoring the texture and clearing mAdventrue lets this tile latch the
                        // player again on a later entry.
                        gameObject.renderer.material.mainTexture = mDefTexture;
                        mAdventrue = null;
                    }
                    break;
            }
        }
    }
}
