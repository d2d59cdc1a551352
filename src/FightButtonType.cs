/// <summary>
/// Seven fight buttons, numbered 0 to 6 in order; ReSee is default.
/// </summary>
public enum FightButtonType
{
	ReSee,
	Ok,
	ReFight,
	BackWorld,
	ComposeSkill,
	ConscribeRole,
	StrengthenEquip,
}
