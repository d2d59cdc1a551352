/// <summary>
/// Keys of ActorUIManager.mStrengValueList.
/// </summary>
public enum StrengPanel
{
	EquipAXDValueName = 0,
	EquipAXDValue = 1,
	EquipAXDValue2 = 2,
	Level = 3,
	Name = 4,
	Cost = 5,
	Sprite = 6,
	EquipAXDValueName2 = 7,
}
