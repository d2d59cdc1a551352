/// <summary>
/// Places the player when the scene starts. In the Tower state with a recorded GameData.tileId
/// other than "0", the player moves onto that tile, the tile is inactivated and GameData.playerDir
/// is forbidden. Otherwise the player moves onto this object and the optional script runs.
/// </summary>
public class TileOrigin : UnityEngine.MonoBehaviour
{
    public string scriptId;

    private void Start()
    {
        UnityEngine.GameObject player = UnityEngine.GameObject.Find("Player");
        if (GameManager.GetState() == state.Tower&&GameData.tileId!="0")
        {
            UnityEngine.GameObject tile = UnityEngine.GameObject.Find(GameData.tileId);

            TileBase tempTile = tile.GetComponent<TileBase>();
            tempTile.Inactivate();

			// Only x and z come from the tile; the player keeps its own height.
			player.transform.position =	new UnityEngine.Vector3(tile.transform.position.x, player.transform.position.y, tile.transform.position.z);

            player.GetComponent<Adventure>().SetForbiddenDirection(GameData.playerDir);
        }
        else
        {
            player.transform.position = new UnityEngine.Vector3(gameObject.transform.position.x, player.transform.position.y, gameObject.transform.position.z);

            if (scriptId != null && scriptId != string.Empty)
            {
                GameScript.Execute(scriptId);
            }
        }
    }
}
