/*
 * Equipment card that takes base and per-level stats from the equipment table and writes them into
 * stat fields inherited from BPCard. A card is made either from an ID and level or from a server
 * EquipData record. Both paths check the input, set identity and level, then call
 * LoadStaticTableData, which must run after int_Level is set because every stat depends on it.
 * ReturnData turns a card back into an EquipData.
 */
using UnityEngine;

public class EquipCard : BPCard
{
    private ENUM_Equip_Category e_Category;     //装备类型
    private string str_SuitID;                  //装备套组ID
    /// <summary>
    /// Compared with RoleCard.int_fid in RoleCard.AddEquip, where 0 is treated as not worn by any
    /// hero.
    /// </summary>
    public int fid;                             //装备穿在上的 英雄Id (0为未拥有)
    public int fpos;                            //装备升级次数
	public int Cost;

    //--------------------------------------------------------
    private EquipCard(string aEquipID)
    {
        string_ID = aEquipID;
    }

    //--------------------------------------------
    public ENUM_Equip_Category Get_enum_Category()
    {
        return e_Category;
    }

    //--------------------------------
    public string Get_str_SuitID()
    {
        return str_SuitID;
    }

    //--------------------------------------------------------
    /// <summary>
    /// 创建或装备卡 用于 战斗力计算 消息触发，
    /// </summary>
    /// <param name="aEquipID">装备ID</param>
    /// <param name="aLevel">装备等级</param>
    public static EquipCard CreatEquipCard(string aEquipID, int aLevel)
    {
        // Invalid input logs a message and returns null instead of throwing, so callers must check
        // the result.
        if (aEquipID == null || aEquipID.Equals("0") || aLevel == 0)
        {
            Debug.Log("equipData error");
            return null;
        }

        EquipCard EC = new EquipCard(aEquipID);
        EC.int_Level = aLevel;
        EC.LoadStaticTableData();
        return EC;
    }

    //通过 数据服务器数据 创建装备卡
    public static EquipCard CreatEquipCardWithData(EquipData aData)
    {
        if (aData == null || aData.EquipID == null || aData.EquipID.Equals("0") || aData.int_Level == 0)
        {
            Debug.Log("equipData error");
            return null;
        }

        EquipCard EC = new EquipCard(aData.EquipID);
        EC.string_Grid = aData.string_Grid;
        EC.int_Level = aData.int_Level;
        EC.fid = aData.fid;
        EC.fpos = aData.fpos;

        EC.LoadStaticTableData();
        return EC;
    }

    public void ResetEquipCardWithData(EquipData aData)
    {
        if (aData == null || aData.EquipID == null || aData.EquipID.Equals("0") || aData.int_Level == 0)
        {
            Debug.Log(" ResetEquipCard error");
            return;
        }

        // Overwrites this card in place, so every holder of this object sees the new equipment.
        // Derived stats, including Cost, are recomputed by LoadStaticTableData below.
        string_ID = aData.EquipID;
        string_Grid = aData.string_Grid;
        int_Level = aData.int_Level;
        fid = aData.fid;
        fpos = aData.fpos;

        LoadStaticTableData();
    }

    //重新加载静态数据
    public void LoadStaticTableData()
    {
        // Stats use base + (level − 1) × rate, with the rate column in hundredths, rounded by
        // Mathf.RoundToInt. Example: HP "100", HPAdd "250" and level 5 give 100 + 4 × 2.5 = 110.
        TableData data = StaticTableData.Get_EquipData_ForKey(string_ID);

        string_Name = data.Get_StrValue_ForKey("Name");                 //装备名称
        string_HID = data.Get_StrValue_ForKey("ImageID");               //装备Image资源ID

        // SuitID "0" marks a piece outside any suit, and RoleCard.UpdataOtherAttrib skips suit
        // counting for it.
        str_SuitID = data.Get_StrValue_ForKey("SuitID");                //装备套组ID(0为非套组装备)
        e_Quality = (ENUM_Quality)System.Convert.ToInt32(data.Get_StrValue_ForKey("Quality"));          //装备品质
        e_Category = (ENUM_Equip_Category)System.Convert.ToInt32(data.Get_StrValue_ForKey("Category"));  //装备类型

        float HPrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("HPAdd")) / 100.0f;     //装备生命成长
        int_MaxHp = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("HP")) + (int_Level - 1) * HPrate);      //装备初始生命值

        float Atkrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("AtkAdd")) / 100.0f;   //装备攻击成长
        int_Atk = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Atk")) +
                                                (int_Level - 1) * Atkrate);      //装备卡初始攻击力

        float Defrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("DefAdd")) / 100.0f;   //装备防御成长
        int_Def = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Def")) +
                                                (int_Level - 1) * Defrate);      //装备初始防御力

        float Speedrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("SpeedAdd")) / 100.0f;    //装备速度成长
        int_Speed = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Speed")) +
                                                (int_Level - 1) * Speedrate);    //装备初始速度

        float Valuerate = System.Convert.ToInt32(data.Get_StrValue_ForKey("ValueAdd")) / 100.0f;    //价值 成长
        Value = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Value")) +
                                           (int_Level - 1) * Valuerate);        //价值
                                           
		// Cost grows with the square of the level, not with level − 1. Example: Cost "10", CostAdd
		// "50" and level 4 give 10 + 16 × 0.5 = 18.
		float Costrate = System.Convert.ToInt32(data.Get_StrValue_ForKey("CostAdd")) / 100.0f;    //耗魂 成长
          Cost = Mathf.RoundToInt(System.Convert.ToInt32(data.Get_StrValue_ForKey("Cost")) +
                                           int_Level * int_Level * Costrate);     //耗魂   
    }

    //装备数据 返回装备数据
    public EquipData ReturnData()
    {
        // Copies only the fields set below into a new record.
        EquipData data = new EquipData();
        data.string_Grid = this.string_Grid;
        data.EquipID = this.string_ID;
        data.fid = fid;
        data.fpos = fpos;
        data.e_Quality = e_Quality;
        data.e_Category = e_Category;
        return data;
    }
}
