/// <summary>
/// A reward shown to the player: mType is the id's four-digit table prefix (1102 equip, 1103 skill,
/// 1104 prop, 1105 fragment), mId the sprite name.
/// </summary>
public class Reward
{
	public int mType;
	public int mNum;
	public string mId;
	public string mName;
}
