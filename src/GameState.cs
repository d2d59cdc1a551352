/// <summary>
/// Battle states; appear (which does nothing) is the default.
/// </summary>
public enum GameState
{
	appear,
	play,
	gameSuccess,
	gameOver,
	wait,
}
