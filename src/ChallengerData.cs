/*
 * Read-only record of one ranking entry, set once through the constructor. ArenaRankManager sorts
 * these by Rank, matches Id against the player's team and fills one row from each.
 */
using UnityEngine;

public class ChallengerData {

    string id;
    int rank;
    string name;
    int level;
    int score;

    /// <summary>
    /// Role ids for the team's three portraits; ArenaRankManager treats "0" as an empty slot.
    /// </summary>
    string rid0;
    string rid1;
    string rid2;

    public ChallengerData(string id, int rank, string name, int level, int score, string rid0, string rid1, string rid2)
    {
        this.id = id;
        this.rank = rank;
        this.name = name;
        this.level = level;
        this.score = score;

        this.rid0 = rid0;
        this.rid1 = rid1;
        this.rid2 = rid2;
     }

    public string Id { get { return id; } }
    public int Rank{ get{ return rank ;} }
    public string Name { get { return name; } }
    public int Level { get { return level; } }
    public int Score { get { return score; } }

    public string RID0 { get { return rid0; } }
    public string RID1 { get { return rid1; } }
    public string RID2 { get { return rid2; } }
}
