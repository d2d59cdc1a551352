/// <summary>
/// Touch input kinds with explicit codes; None = 0 is the enum's default value.
/// </summary>
public enum TouchEventType
{
	None = 0,
	Press = 1,
	Drag = 2,
	Click = 3,
	Drop = 4,
}
