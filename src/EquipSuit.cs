/// <summary>
/// Loads one equipment suit row. This covers its name, the five member equipment IDs in WeaponID,
/// ArmetID, CuirassID, GloveID, OrnamentID order with their names from the equipment table, and a
/// bonus type and value for each piece count. EquipSuitPower pairs a bonus type with a percentage
/// value used by RoleCard and HeroTeam.
/// </summary>
public class EquipSuit
{
    public string string_SuitID;       //套组ID 
    public string str_SuitName;       //套组名字
    public string[] strS_EquipID = new string[5];    //装备ID 列表   

    public string[] strS_Name = new string[5];       //装备名称 列表

    public string[] strS_PowerID = new string[4];    //属性ID 列表   
    public int[] intS_Value = new int[4];            //属性数值 列表

    public EquipSuit(string EquipSuitID)
    {
        TableData data = StaticTableData.Get_EquipSuitData_ForKey(EquipSuitID);
        string_SuitID = EquipSuitID;

        str_SuitName = data.Get_StrValue_ForKey("SuitName");

        //装备ID 列表
        strS_EquipID[0] = data.Get_StrValue_ForKey("WeaponID");
        strS_EquipID[1] = data.Get_StrValue_ForKey("ArmetID");
        strS_EquipID[2] = data.Get_StrValue_ForKey("CuirassID");
        strS_EquipID[3] = data.Get_StrValue_ForKey("GloveID");
        strS_EquipID[4] = data.Get_StrValue_ForKey("OrnamentID");

        //武器名称查找
        for (int i = 0; i < 5; i++)
        {
            TableData data1 = StaticTableData.Get_EquipData_ForKey(strS_EquipID[i]);
            strS_Name[i] = data1.Get_StrValue_ForKey("Name");            
        }

        //属性ID，数值 列表
        for (int i = 0; i < 4; i++)
        {
            // Index k holds the bonus for k + 2 worn pieces, from Power2/Value2 to Power5/Value5,
            // matching the "Power" + count lookup in RoleCard.UpdataOtherAttrib.
            strS_PowerID[i] = data.Get_StrValue_ForKey("Power" + (i + 2));
            intS_Value[i] = System.Convert.ToInt32(data.Get_StrValue_ForKey("Value" + (i + 2)));
        }
    }
}

//套装属性 结构
public class EquipSuitPower
{

    public ENUM_SuitPower e_PowerType;
    public int Value;

    public EquipSuitPower() { }
}
