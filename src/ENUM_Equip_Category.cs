/// <summary>
/// Equipment slot as the Equip table's "Category" field gives it.
/// </summary>
public enum ENUM_Equip_Category
{
	Weapon = 1,
	Armet = 2,
	Cuirass = 3,
	Glove = 4,
	Ornament = 5,
}
