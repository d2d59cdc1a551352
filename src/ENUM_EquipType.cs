/// <summary>
/// Equipment bag filter: All (ENUM_EquipType_All) is the whole bag, the others match
/// ENUM_Equip_Category by number.
/// </summary>
public enum ENUM_EquipType
{
	All = 0,
	ENUM_EquipType_All = 0,
	Weapon = 1,
	Armet = 2,
	Cuirass = 3,
	Glove = 4,
	Ornament = 5,
}
