/// <summary>
/// Fate table "Type": a fate with other roles or with equipment.
/// </summary>
public enum ENUM_FateType
{
	Role = 1,
	Equip = 2,
}
