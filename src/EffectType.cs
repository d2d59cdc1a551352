/// <summary>
/// Board effects; each value is an index into Adventure.mEffectsU3D.
/// </summary>
public enum EffectType
{
	MeetBoss,
	FightBoss,
	Disappear,
	Appear,
	Battle,
	Buff,
	Debuff,
	LoseGold,
	PowerDown,
	PowerUp,
	Sale,
	Treasure,
	Equip,
	Item,
}
