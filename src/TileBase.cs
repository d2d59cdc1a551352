/*
 * Base for map tiles, with a flag that starts true and that Inactivate clears for good.
 */
using UnityEngine;

public class TileBase : MonoBehaviour {
	protected bool mIsActive = true;
	
	public virtual void Inactivate() {
		mIsActive = false;
	}
}
