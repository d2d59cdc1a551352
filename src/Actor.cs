/// <summary>
/// A character slot on a server: _ID is the role id, _Hid its portrait id (0 marks an empty slot).
/// </summary>
public class Actor
{
	public int _Hid;
	public int _level;
	public int _ID;
}
