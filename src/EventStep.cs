/// <summary>
/// Steps of a tile event; Activate is the default.
/// </summary>
public enum EventStep
{
	Activate,
	Effect,
	UI,
}
