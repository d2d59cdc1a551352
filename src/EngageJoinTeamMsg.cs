/*
 * Asks to put the selected engage entry into the team. uid_obj is the chosen engage key, uid_src
 * is the current role's ID or "0" when there is no role, and fid is a slot number derived from the
 * selected head. All three are written as JSON integers, and the reply goes to
 * EngageMsgLogic.recvEngageJoinTeamMsg.
 */
using UnityEngine;

public class EngageJoinTeamMsg : MyNetMsg {
	public EngageJoinTeamMsg(){
		m_ID = 31;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// JSON消息格式化函数
	/// </summary>
	/// <returns></returns>
	public override string FormatJsonMsg()
	{
		BeginFormat();
		
		FormatValueToJson("uid_obj", ActorUIManager.mEngageKeys[ActorUIManager.mSelectEngageIndex], LitJson.JsonType.Int);
		if(ActorDataManager.role==null)
		{
			FormatValueToJson("uid_src", "0", LitJson.JsonType.Int);
		}
		else
		{
			Debug.Log(ActorDataManager.role.Get_string_ID());
			FormatValueToJson("uid_src", ActorDataManager.role.Get_string_ID(), LitJson.JsonType.Int);
		}
		// With head h above 0, fid is h when RoleTeam[h-1] is empty and h+1 when it is filled, so
		// h=2 gives 2 or 3. With h=0, fid is 1.
		if(ActorUIManager.mCurSelectHead!=0)
		{
			//位置
			if(HeroTeam.Get().RoleTeam[ActorUIManager.mCurSelectHead-1]==null)
			{
				Debug.Log("ActorUIManager.mCurSelectHead is "+ActorUIManager.mCurSelectHead );
				FormatValueToJson("fid", ActorUIManager.mCurSelectHead+"", LitJson.JsonType.Int);
			}
			else
			{
				
				Debug.Log("ActorUIManager.mCurSelectHead +1 is "+(ActorUIManager.mCurSelectHead+1) );
				FormatValueToJson("fid", (ActorUIManager.mCurSelectHead+1)+"", LitJson.JsonType.Int);
			}
		}
		else
		{
			
			Debug.Log("ActorUIManager.mCurSelectHead +1 is "+(ActorUIManager.mCurSelectHead+1) );
			FormatValueToJson("fid", (ActorUIManager.mCurSelectHead+1)+"", LitJson.JsonType.Int);
		}
		return EndFormat();
	}

	/// <summary>
	/// 执行消息回复逻辑
	/// </summary>
	/// <param name="strData"></param>
	public override void Execute( string strData )
	{
		EngageMsgLogic.Get().recvEngageJoinTeamMsg(strData);
	}
	
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns></returns>
	public override MyNetMsg Clone()
	{
		return new EngageJoinTeamMsg();
	}
}
