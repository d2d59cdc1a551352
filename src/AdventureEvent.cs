/// <summary>
/// Tile events. The first ten (0-9) are the ones a random tile can become.
/// </summary>
public enum AdventureEvent
{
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
	RandomEvent,
}
