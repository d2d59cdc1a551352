/// <summary>
/// How a floating board message moves.
/// </summary>
public enum DynamicMessageType
{
	GoUp,
	GoDown,
	GoLeft,
	GoRight,
	JumpLeft,
	JumpRight,
	RotateCW,
	RotateCCW,
	SpinLeft,
	SpinRight,
	ZoomIn,
	ZoomOut,
	PoP,
}
