/*
 * Plain data record for one mail entry; PVPMsgManager reads its type and content, and it also
 * carries name, date, money, gold, exp and five item/item_c pairs.
 */
using UnityEngine;

public class LeaveMessage {
	/*当前游戏的留言信息4*/
	public int mail_id;
	public int type;
	public	string name = string.Empty;
	public	string content = string.Empty;
	public int skill_chip_id;
	public	int ranking;
	public	string date = string.Empty;
	public int readMsg;
	public int is_earn;
	public int attack;
	public int money;
	public int gold;
	public int exp;
	public int item1;
	public int item1_c;
	public int item2;
	public int item2_c;
	public int item3;
	public int item3_c;
	public int item4;
	public int item4_c;
	public int item5;
	public int item5_c;
}
