/// <summary>
/// Keys of ActorUIManager.mETipInfoValueList.
/// </summary>
public enum ETip
{
	EquipAXDValueName = 0,
	EquipAXDValue = 1,
	Level = 2,
	Name = 3,
	Cost = 4,
	Sprite = 5,
}
