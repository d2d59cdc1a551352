// Stand-in for NGUI 2.x UIPanel: holds its clip area (centre x, y and size z, w).
using UnityEngine;

[StandIn]
public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public int refreshCount;

	// Nothing is drawn here, so a refresh is only counted.
	public void Refresh()
	{
		refreshCount++;
	}
}
