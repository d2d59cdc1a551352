/// <summary>
/// Role sex; its number is one digit of the portrait ids.
/// </summary>
public enum ENUM_Sex
{
	None = 0,
}
