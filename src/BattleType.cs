/// <summary>
/// Three battle kinds, numbered 0 to 2; Normal is the default value.
/// </summary>
public enum BattleType
{
	Normal,
	Deputy,
	Boss,
}
