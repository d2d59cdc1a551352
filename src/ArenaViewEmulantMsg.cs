/*
 * Request and response message for viewing an arena team. The constructor fixes m_ID to 131,
 * FormatJsonMsg writes rid and rank as d_gid and d_ranking, and Execute hands the reply to
 * ArenaViewEmulantLogic. Clone returns a new empty message for the factory.
 */
using System;
using UnityEngine;

public class ArenaViewEmulantMsg : MyNetMsg
{
    private string rid;
    private string rank; 
    public ArenaViewEmulantMsg()
    {
        this.m_ID = 131;
    }
    public override string FormatJsonMsg()
    { 
        this.BeginFormat();
        this.FormatValueToJson("d_gid", this.rid, LitJson.JsonType.String);
        this.FormatValueToJson("d_ranking",this.rank, LitJson.JsonType.String);
        return this.EndFormat();
    }
    public override void Execute(string strData)
    {
        Debug.Log(strData);
        ArenaViewEmulantLogic.Get().RecvArenaViewEmulant(strData);
    }
    public override MyNetMsg Clone()
    {
        return (MyNetMsg) new ArenaViewEmulantMsg();
    }
    public void SetId(string rid ,string rank)
    {
        this.rid = rid;
        this.rank = rank;
    }
}
