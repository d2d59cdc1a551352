/// <summary>
/// 查看竞技场玩家阵容按钮
/// </summary>
public class ArenaViewEmulantBtn : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set through SetData. rid is compared with the player's own team gid, and both values go into
    /// the request.
    /// </summary>
    private string rid;
    private string rank; 
    void OnClick(){
        // Clicking your own entry sends nothing; otherwise the request goes out and the
        // highlighted head resets to the first.
        if (rid != HeroTeam.Get().Team_Gid)
        {
             ArenaViewEmulantMsg msg = new ArenaViewEmulantMsg();
             msg.SetId(rid, rank);
             msg.Send();
             ArenaViewEmulantLogic.Get().ArenaViewEmulantSelectRole = 0;
        }
    }
    public void SetData(string rid,string rank)
    {
        this.rid = rid;
        this.rank = rank;
    }
}
