/// <summary>
/// What the adventure board is doing; StandBy is the default.
/// </summary>
public enum AdventureAction
{
	StandBy,
	RollDice,
	MoveAlongPath,
	ChooseDirection,
	TriggerEvent,
	UseItem,
	ShowUI,
	WaitForFreedom,
	ShowResult,
}
