/// <summary>
/// "code" of the change-password reply; AS_ERR (0) means it succeeded.
/// </summary>
public enum AUTH_STATE
{
	AS_ERR = 0,
}
