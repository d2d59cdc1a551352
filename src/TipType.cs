/// <summary>
/// Tips read by name: the member's name is the Tips table key.
/// </summary>
public enum TipType
{
	TIPS_U3D_BOSS_FIGHT,
	TIPS_U3D_WANDFULL_FIGHT,
}
