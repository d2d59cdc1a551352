/// <summary>
/// "login_code" of the connect reply; any other value (0) lets the game connection log in.
/// </summary>
public enum AuthState
{
	AS_ERR = 1,
	AS_INVALID = 2,
}
