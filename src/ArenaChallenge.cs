/*
 * Clicking sends an arena challenge against the opponent given to SetData, with both ranks, and
 * records that opponent's id and rank on ArenaRankManager.
 */
using UnityEngine;

public class ArenaChallenge : MonoBehaviour
{

    public string rid;
    public string rank;

    void OnClick()
    {
        ArenaChallengeMsg msg = new ArenaChallengeMsg();
        msg.SetId(rid, rank, HeroTeam.Get().rank.ToString());
        msg.Send();
		ArenaRankManager.GetInstance().targetId = rid;
		ArenaRankManager.GetInstance().targetRank = rank;
    }

    public void SetData(string rid, string rank)
    {
        this.rid = rid;
        this.rank = rank;
    }
}
