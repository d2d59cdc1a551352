/// <summary>
/// Holds only None, which is 0 and so the default value.
/// </summary>
public enum ENUM_RoleType
{
	None = 0,
}
