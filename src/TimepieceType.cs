/// <summary>
/// None is 0, so a field of this type that was never assigned reads as None.
/// </summary>
public enum TimepieceType
{
	None = 0,
	Clock = 1,		// 时钟
	Timer = 2,		// 计时器
}
