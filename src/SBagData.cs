/// <summary>
/// One bag page of ten slots. A null id marks an empty slot.
/// </summary>
public class SBagData
{
	public string[] id = new string[10];
	public string[] imgId = new string[10];
	public string[] name = new string[10];
	public int[] num = new int[10];
	public int[] lv = new int[10];
	public int[] fid = new int[10];
	public int[] star = new int[10];
}
