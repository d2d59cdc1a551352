/// <summary>
/// Top-level game states: login, world map, adventure map and tower, numbered 0–3.
/// </summary>
public enum state
{
	login,
	WorldMap,
	AdventureMap,
	Tower,
}
