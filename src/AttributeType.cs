/// <summary>
/// Board buff attributes; AdventureBuff picks one with Random.Range(0, 3).
/// </summary>
public enum AttributeType
{
	ATK = 0,
	DEF = 1,
	SPD = 2,
}
