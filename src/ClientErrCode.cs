/// <summary>
/// Result codes of the map and battle replies.
/// </summary>
public enum ClientErrCode
{
	ERROR_SUCCESS = 0,
	ERROR_ENEGEY_NOENEGEY = 1,
	ERROR_PVE_RESULT_FAILD = 2,
}
