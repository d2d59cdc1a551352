using System;

/// <summary>
/// 创建一个数据结构可显示玩家信息
/// </summary>
public class RoleData
{
    /// <summary>
    /// 玩家类型
    /// </summary>
    public ENUM_RoleType Type;
    /// <summary>
    /// 玩家再库中编号
    /// </summary>
    public string Gid;
    /// <summary>
    /// 该个体所属行会Id
    /// </summary>
    public string Grid;
    /// <summary>
    /// 该个体所属战队Id
    /// </summary>
    public string Rid;
    /// <summary>
    /// 该个体所属战斗队Id
    /// </summary>
    public string Hid;
    /// <summary>
    /// 角色模板ID.
    /// </summary>
    public string ID;
    /// <summary>
    /// finger value
    /// </summary>
    public int fid;
    /// <summary>
    /// 排名
    /// </summary>
    public int Runking;
    /// <summary>
    /// 角色名字
    /// </summary>
    public string Name;
    /// <summary>
    /// 角色职业
    /// </summary>
    public ENUM_Profession Profession;
    /// <summary>
    /// 角色性别
    /// </summary>
    public ENUM_Sex Sex;
    /// <summary>
    /// 角色品质
    /// </summary>
    public int EngageQuality;
    /// <summary>
    /// 角色等级
    /// </summary>
    public int Level;
    /// <summary>
    /// 角色经验
    /// </summary>
    public int Exp;
    /// <summary>
    /// 角色升级所需经验
    /// </summary>
    public int LVExp;
    /// <summary>
    /// 玩家装备
    /// </summary>
    public EquipData[] EquipS_EquipList = new EquipData[5];
    /// <summary>
    /// 技能个数
    /// </summary>
    public int SkillNum;           //录像需求添加

    /// <summary>
    /// 玩家技能数据可以修改
    /// </summary>
    public Skill[] SkillS = new Skill[ 4 ];
    /// <summary>
    /// 玩家战力
    /// </summary>
    public int Value = 0;

    /// <summary>
    /// 玩家文武属性
    /// </summary>
    public int GeniusLevel;
}
