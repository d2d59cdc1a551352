/*
 * Plain data record for one notice; MsgManager shows its name as the title and its content below
 * it.
 */
using UnityEngine;

public class NoticMessage {
	/*获取当前游戏的公告的信息*/
	public int chat_id;
	public int gid;
	public int type;
	public	string name = string.Empty;
	public	string content = string.Empty;
	public int duration;
	/*发送时间*/
	public long time;
	public int count;
	public	string date = string.Empty;
}
