/// <summary>
/// Keys of ActorUIManager.mESuitValueList; Name1..Name5 and PropName2..PropName5 must stay consecutive.
/// </summary>
public enum ESuit
{
	EquipAXDValueName = 0,
	EquipAXDValue = 1,
	Level = 2,
	Name = 3,
	Cost = 4,
	Sprite = 5,
	Perc2 = 6,
	Perc3 = 7,
	Perc4 = 8,
	Perc5 = 9,
	PropName2 = 10,
	PropName3 = 11,
	PropName4 = 12,
	PropName5 = 13,
	Name1 = 14,
	Name2 = 15,
	Name3 = 16,
	Name4 = 17,
	Name5 = 18,
}
