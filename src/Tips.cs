/// <summary>
/// Tips table keys named by their number.
/// </summary>
public class Tips
{
	public const int ID_103006 = 103006;
	public const int ID_110011 = 110011;
}
