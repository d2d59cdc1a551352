/// <summary>
/// Stat a suit or fate bonus raises, as the tables' Power/FateType fields give it.
/// </summary>
public enum ENUM_SuitPower
{
	Atk = 1,
	Def = 2,
	HP = 3,
	Speed = 4,
	ExpAdd = 5,
}
